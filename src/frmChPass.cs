/*
 * Password dialog that either changes the password of the open file or sets one before a first
 * save. Each time it becomes visible it clears its boxes, resets its result to Cancel, and shows
 * the current-password row only in Change mode. OK validates the input and stores the new password
 * on the main form. In Change mode it also rewrites the open file with that password at once. Any
 * other way of closing leaves the result at Cancel.
 */
using System;
using System.Windows.Forms;
using BRANODEX.ctrl;

namespace BRANODEX
{
    public partial class frmChPass : Form
    {
        #region filed

        /// <summary>
        /// 表示モード
        /// </summary>
        public enum eMode
        {
            Change,
            SaveWithPass,
        }

        private frmMain frmM;
        private eMode _Mode;
        private DialogResult _RetVal;
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示モード Change:パスワード変更 SaveWithPass:保存時のパスワード設定
        /// </summary>
        public eMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        /// <summary>
        /// 結果 OKで確定
        /// </summary>
        public DialogResult RetVal
        {
            get { return _RetVal; }
            set { _RetVal = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="frm">メイン画面</param>
        public frmChPass(frmMain frm)
        {
            InitializeComponent();
            frmM = frm;
        }

        #region EventHandler

        /// <summary>
        /// 表示時処理 入力値を破棄しモードに合わせて表示を切り替える
        /// </summary>
        private void frmChPass_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                txtNowPass.Text = "";
                txtNewPass.Text = "";
                txtNewPass2.Text = "";
                // Reset on every show, so closing by the Cancel button, Esc or the title bar
                // reports Cancel; only a successful OK sets OK.
                RetVal = DialogResult.Cancel;
                lblNowPass.Visible = (Mode == eMode.Change);
                txtNowPass.Visible = (Mode == eMode.Change);
            }
        }

        /// <summary>
        /// OKボタン押下時処理
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = null;
            // Checks run in order and the first failure wins: a wrong current password is reported
            // even if the new ones also differ. SaveWithPass skips this check, since that row is
            // hidden.
            if (Mode == eMode.Change && !txtNowPass.Text.Equals(frmM.PasswordVal))
            {
                msg = "現在のパスワードが違います。";
            }
            else if (txtNewPass.Text.Equals(""))
            {
                msg = "新しいパスワードを入力してください。";
            }
            else if (!txtNewPass.Text.Equals(txtNewPass2.Text))
            {
                msg = "新しいパスワードが一致しません。";
            }
            if (msg != null)
            {
                MsgBox.Show(this
                , msg
                , "エラー"
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
                // Errors keep the dialog open with the typed text intact so the user can correct
                // it.
                return;
            }

            frmM.PasswordVal = txtNewPass.Text;
            // In SaveWithPass mode only the main form's password is set, and writing is left to
            // the code that showed the dialog and reads RetVal.
            if (Mode == eMode.Change)
            {
                // 開いているファイルを新しいパスワードで保存
                frmM.Save(frmM.PassFilePath, frmM.PasswordVal, false);
            }
            RetVal = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// キャンセルボタン押下時処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
