/*
 * Password prompt for opening an encrypted file. The caller sets FilePath and shows the dialog,
 * and each OK tries to decrypt that file with the typed password. A null result from ReadFromFile
 * counts as a wrong password: the box is cleared and the dialog stays open for another try. A
 * non-null result is handed to SetPassDat on the main form. Cancel closes without touching the
 * main form's tree.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BRANODEX.ctrl;

namespace BRANODEX
{
    public partial class frmInPass : Form
    {
        #region filed
        private frmMain frmM;
        private string _FilePath = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// 開くファイルのパス
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="frm">メイン画面</param>
        public frmInPass(frmMain frm)
        {
            InitializeComponent();
            frmM = frm;
        }

        #region EventHandler

        /// <summary>
        /// 表示時処理 入力値を破棄しファイルパスを表示する
        /// </summary>
        private void frmInPass_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                txtPass.Text = "";
                // FilePath must be set before showing, because it is copied into the box only
                // here.
                txtFilePath.Text = FilePath;
            }
        }

        /// <summary>
        /// OKボタン押下時処理 入力されたパスワードでファイルを開く
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder passDat = frmM.ReadFromFile(FilePath, txtPass.Text);
            if (passDat == null)
            {
                MsgBox.Show(this
                , "パスワードが違います。"
                , "エラー"
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
                txtPass.Text = "";
                return;
            }
            frmM.SetPassDat(passDat);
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
