/*
 * Keeps a password list as a tree of folder and entry nodes (CustomTreeNode, each carrying a user
 * ID, password and remarks), and stores it in a file encrypted with Rijndael under a key derived
 * from a master password. Loading runs Open, then ReadFromFile, then SetPassDat, which rebuilds
 * nodes through AddByFullNodeName from one comma-separated record per leaf. Saving runs Save, then
 * GetPassDat, which turns the tree back into those records, then WriteToFile. Each node's
 * ImageIndex carries both its kind (file or folder) and whether it changed since the last load or
 * save, and UpdFlg tracks unsaved changes for the close and open prompts. Closing the window hides
 * it to the tray icon unless CloseFlg was set by an exit command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using BRANODEX.ctrl;
using System.IO;
using System.Reflection;
using BRANODEX.Properties;

namespace BRANODEX
{
    public partial class frmMain : Form
    {
        #region filed

        /// <summary>
        /// Chooses how EscStr escapes and whether GetPassDat wraps fields in quotes: CSV for the
        /// plain export, DAT for the encrypted file.
        /// </summary>
        private enum FType
        {
            CSV,
            DAT,
        }

        /// <summary>
        /// Position of each comma-separated field in one record line. Path is the node names joined
        /// by backslashes, for example "Web\Mail,user,pass,note".
        /// </summary>
        private enum ColIndex
        {
            Path,
            UserID,
            Password,
            Remarks,
        }

        /// <summary>
        /// Node kind and state live in ImageIndex: 0-2 are entries, 3-5 are folders, and the order
        /// must match the images added in the constructor. Def means unchanged since load or save,
        /// Add means created from the menu, and Upd means edited, moved or sorted. Every
        /// file-or-folder test in this class reads ImageIndex.
        /// </summary>
        private enum iconIndex
        {
            FileDef,
            FileAdd,
            FileUpd,
            DirDef,
            DirAdd,
            DirUpd
        }
        /// <summary>
        /// Indexes into contMenu.Items, so the order must match the order in which the designer
        /// adds the five context menu items.
        /// </summary>
        private enum contextIndex
        {
            DirAdd,
            FileAdd,
            EditName,
            Delete,
            Sort,
        }

        private const string StrFilter = "PMファイル(.PM)|*.PM";
        private const string DefTitle = "新しいタイトル";
        private const string CloseMsg = "変更を保存せずに終了してもよろしいですか？";
        private const string OpenMsg = "変更を保存せずにファイルを開きますか？";
        private const int ColCnt = 5;   // データテーブルのカラム数

        /// <summary>
        /// Data.PM in the folder of the running assembly. The constructor loads it, and the open
        /// and save dialogs start there.
        /// </summary>
        private String DefPassFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Data.PM";
        /// <summary>
        /// File last read successfully or saved. While it is empty, Save asks for a location and
        /// Open leaves the change-password menu disabled.
        /// </summary>
        private String _PassFilePath = "";
        /// <summary>
        /// Password that Save passes to WriteToFile. ReadFromFile sets it only on a successful
        /// decrypt, and it is empty at start, so the first load tries an empty password.
        /// </summary>
        private String _PasswordVal = "";
        /// <summary>
        /// Hosted in the menu strip by the constructor. lblMSG serves as the status line for every
        /// operation.
        /// </summary>
        private Button btnClearClipboard = new Button();
        private Label lblMSG = new Label();
        /// <summary>
        /// SFD saves .PM files, SFD2 saves the CSV export, and OFD opens .PM files.
        /// </summary>
        private SaveFileDialog SFD = new SaveFileDialog();
        private SaveFileDialog SFD2 = new SaveFileDialog();
        private OpenFileDialog OFD = new OpenFileDialog();

        private DataTable dtList;

        private bool _UpdFlg;
        /// <summary>
        /// False means closing the window only hides it to the tray. The Exit menu (also reached by
        /// Alt+F4) and the tray exit item set it, so FormClosing really closes once CanClose
        /// agrees.
        /// </summary>
        private bool CloseFlg;
        private frmChPass frmCP;
        private frmInPass frmIP;
        /// <summary>
        /// Node last given highlight colors by treeList_BeforeSelect. It is kept so those colors
        /// can be reset when code clears the selection.
        /// </summary>
        private TreeNode SelNode;
        /// <summary>
        /// Node armed by ItemDrag that waits for the pointer to leave DragRect. It is cleared on
        /// every mouse press and when the drag starts.
        /// </summary>
        private TreeNode DragNode;
        /// <summary>
        /// Area around the mouse-down point inside which movement does not yet start a drag.
        /// </summary>
        private Rectangle DragRect;
        /// <summary>
        /// Thin line shown under the last root node while dragging over empty space, marking a drop
        /// at root level.
        /// </summary>
        private Label DragBar = new Label();
        #endregion

        #region プロパティ
        /// <summary>
        /// PassWordForm受け渡し用
        /// </summary>
        public string PasswordVal
        {
            get { return _PasswordVal; }
            set { _PasswordVal = value; }
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string PassFilePath
        {
            get { return _PassFilePath; }
            set { _PassFilePath = value; }
        }

        /// <summary>
        /// 変更フラグ
        /// </summary>
        private bool UpdFlg
        {
            get { return _UpdFlg; }
            // Every assignment rewrites the window title, adding the unsaved-changes marker when
            // true and restoring the plain title when false.
            set
            {
                _UpdFlg = value;
                if (_UpdFlg)
                {
                    this.Text = "PM *変更あり";
                }
                else
                {
                    this.Text = "PM";
                }
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            dtList = new DataTable();
            for (int idx = 0; idx < ColCnt; ++idx)
            {
                dtList.Columns.Add();
            }

            // アイコンリストにアイコン追加 0-2:ファイル 3-5:DIR 
            iconList.Images.Add(Resources.FileDef);
            iconList.Images.Add(Resources.FileAdd);
            iconList.Images.Add(Resources.FileUpd);
            iconList.Images.Add(Resources.DirDef);
            iconList.Images.Add(Resources.DirAdd);
            iconList.Images.Add(Resources.DirUpd);
            // クリアボタン追加
            btnClearClipboard.Text = "Clear Clipboard";
            // Wraps the plain button so it can sit in the menu strip after the File and Option
            // menus.
            ToolStripControlHost tsch_C = new ToolStripControlHost(btnClearClipboard);
            btnClearClipboard.Click += new EventHandler(btnClearClipboard_Click);
            menu.Items.Add(tsch_C);

            lblMSG.Text = "";
            lblMSG.TextAlign = ContentAlignment.MiddleLeft;
            // Alpha 0 gives a fully transparent background, so the status label blends into the
            // menu strip.
            lblMSG.BackColor = Color.FromArgb(0, 0, 0, 0);
            tsch_C = new ToolStripControlHost(lblMSG);
            menu.Items.Add(tsch_C);

            // Both dialogs are built once, given this form, and reused by Save,
            // menuChangePass_Click and Open.
            frmCP = new frmChPass(this);
            frmCP.StartPosition = FormStartPosition.CenterParent;
            frmIP = new frmInPass(this);
            frmIP.StartPosition = FormStartPosition.CenterParent;

            SFD.Filter = StrFilter;
            SFD2.Filter = "CSVファイル(.csv)|*.csv";
            OFD.Filter = StrFilter;

            SFD.AddExtension = true;
            SFD2.AddExtension = true;
            OFD.AddExtension = true;

            // The dialogs start at the default data file, and the export dialog starts at Dat.csv.
            SFD.FileName = DefPassFilePath;
            SFD2.FileName = "Dat.csv";
            OFD.FileName = DefPassFilePath;

            // The tray icon is made from the Key bitmap through its GDI icon handle.
            ni.Icon = System.Drawing.Icon.FromHandle(Resources.Key.GetHicon());
            ni.Visible = true;
            // The tray "show" item stays disabled while the window is visible. FormClosing enables
            // it when the window hides, and Shown disables it again.
            cmsMenuOpen.Enabled = false;

            // As a child of the tree, DragBar is positioned in tree client coordinates, the same
            // ones as the node Bounds used in DragOver.
            treeList.Controls.Add(DragBar);
            DragBar.Visible=false;
            DragBar.BackColor = SystemColors.Highlight;
            DragBar.Size = new Size(60,2);

            Visible = true;
            // Stays disabled until Open finds a non-empty PassFilePath.
            menuChangePass.Enabled = false;
            // Runs last, after the dialogs, status label and tray icon it may use are ready. A
            // missing file gives an empty tree, and a failed decrypt shows the password prompt.
            Open(DefPassFilePath, PasswordVal);
        }

        #region PasswordManager

        /// <summary>
        /// ファイルからデータを取得しTreeViewに表示
        /// </summary>
        /// <param name="passDat"></param>
        public void SetPassDat(StringBuilder passDat)
        {
            // AddNewNode leaves each created node selected, so assigning the three text boxes
            // below goes through their TextChanged handlers and stores the values in that new
            // node.
            treeList.Nodes.Clear();
            // Dropping \r accepts both CRLF and LF. Line breaks inside values were written as %n,
            // so each record occupies exactly one line.
            string[] items = passDat.ToString().Replace("\r", "").Split('\n'); // 行ごとにバラバラにする 
            string[] subItems;
            foreach (string item in items)
            {
                subItems = item.Split(',');
                // Lines with one field or none are skipped, such as the empty string left after
                // the final newline.
                if (subItems.Length > 1)
                {
                    AddByFullNodeName(subItems[(int)ColIndex.Path]);
                    // DescStr undoes the DAT escaping. Each assignment lands in the selected node
                    // and marks it Upd, and ResetIcons below turns that back to Def.
                    txtUserID.Text = DescStr(subItems[(int)ColIndex.UserID]);
                    txtPassword.Text = DescStr(subItems[(int)ColIndex.Password]);
                    txtRemarks.Text = DescStr(subItems[(int)ColIndex.Remarks]);
                }
            }

            // 選択をクリア
            if (treeList.SelectedNode != null)
            {
                // 読込で追加したノードの名称編集を取り消す
                treeList.SelectedNode.EndEdit(true);
                // The highlight colors are reset before deselecting so the last loaded node does
                // not keep them.
                treeList.SelectedNode.BackColor = SystemColors.Window;
                treeList.SelectedNode.ForeColor = SystemColors.WindowText;
                // The selection must be null before the text boxes are cleared below. Otherwise
                // the TextChanged handlers would write empty strings into the last loaded node.
                treeList.SelectedNode = null;
            }
            // 追加したノードの色戻す
            if (SelNode != null)
            {
                // SelNode can still point at a node highlighted during loading, so its colors are
                // reset as well.
                SelNode.BackColor = SystemColors.Window;
                SelNode.ForeColor = SystemColors.WindowText;
                SelNode = null;
            }
            // 選択時に表示した内容と読込で設定した入力値を戻す
            txtTitle.Text = "";
            // With no node selected, these clears change no node's data.
            txtUserID.Text = "";
            txtPassword.Text = "";
            txtRemarks.Text = "";
            // Nothing is selected, so the entry fields are hidden.
            SetVisibleInputCtrl(false);

            // 全てのアイコンをリセット
            ResetIcons(null);
            // ノードを折りたたむ
            treeList.CollapseAll();
        }

        /// <summary>
        /// ノードのアイコンを全てクリア 引数がnullなら全てのノードのアイコンクリア
        /// </summary>
        /// <param name="node">ノード</param>
        private void ResetIcons(TreeNode node)
        {
            // Walks the subtree depth first, turning Add and Upd icons back to Def and leaving Def
            // untouched. A null argument starts from the roots. Called after a load and after a
            // successful save, so icons afterwards show only changes made since then. UpdFlg is
            // cleared on every call, recursive ones included.
            if (node == null)
            {
                foreach (TreeNode item in treeList.Nodes)
                {
                    switch (item.ImageIndex)
                    {
                        case (int)iconIndex.FileAdd:
                        case (int)iconIndex.FileUpd:
                            item.ImageIndex = (int)iconIndex.FileDef;
                            item.SelectedImageIndex = (int)iconIndex.FileDef;
                            break;
                        case (int)iconIndex.DirAdd:
                        case (int)iconIndex.DirUpd:
                            item.ImageIndex = (int)iconIndex.DirDef;
                            item.SelectedImageIndex = (int)iconIndex.DirDef;
                            break;
                    }
                    // Descends into every node. Entry nodes have no children, so those calls only
                    // clear the flag.
                    ResetIcons(item);
                }
            }
            else
            {
                foreach (TreeNode item in node.Nodes)
                {
                    switch (item.ImageIndex)
                    {
                        case (int)iconIndex.FileAdd:
                        case (int)iconIndex.FileUpd:
                            item.ImageIndex = (int)iconIndex.FileDef;
                            item.SelectedImageIndex = (int)iconIndex.FileDef;
                            break;
                        case (int)iconIndex.DirAdd:
                        case (int)iconIndex.DirUpd:
                            item.ImageIndex = (int)iconIndex.DirDef;
                            item.SelectedImageIndex = (int)iconIndex.DirDef;
                            break;
                    }
                    ResetIcons(item);
                }
            }
            // フラグリセット
            UpdFlg = false;
        }

        /// <summary>
        /// エスケープ処理
        /// Fileタイプによって形式を変える\r\nの扱いが変わる
        /// </summary>
        private static string EscStr(string str ,FType type) 
        {
            // The CSV branch turns line breaks into \n, doubles backslashes and doubles quotes,
            // for example He said "hi" becomes He said ""hi"". GetPassDat wraps each field in
            // quotes, so commas can stay as they are.
            if(type==FType.CSV)
            {
                str = str.Replace(Environment.NewLine, "\n");
                str = str.Replace("\\", "\\\\");
                str = str.Replace("\"", "\"\"");
            }
            else
            {
                // % is replaced first so the sequences added afterwards cannot mix with a literal
                // %. For example, "a,b%c" becomes "a,b%pc" and then "a%cb%pc".
                str = str.Replace("%",  "%p");
                str = str.Replace(Environment.NewLine, "%n");
                // Commas are escaped because SetPassDat splits records on ','. Backslashes are
                // escaped because AddByFullNodeName splits paths on '\'.
                str = str.Replace(",", "%c");
                str = str.Replace("\\", "%s");
            }

            return str;
        }

        /// <summary>
        /// ファイル用のアンエスケープ処理
        /// </summary>
        private string DescStr(string str)
        {
            // Reverses the DAT escaping in the opposite order, with %p last so a restored % cannot
            // start another sequence. Tracing "a%cb%pc": %c gives "a,b%pc", then %p gives "a,b%c".
            str = str.Replace("%s", "\\");
            str = str.Replace("%c", ",");
            // Restores the platform line break that EscStr turned into %n.
            str = str.Replace("%n", Environment.NewLine);
            str = str.Replace("%p", "%");
            return str;
        }

        /// <summary>
        /// パスワードからキーを生成するメソッド
        /// </summary>
        /// <param name="password">パスワード</param>
        /// <param name="keySize">キーのサイズ</param>
        /// <param name="key">キー</param>
        /// <param name="blockSize">ブロックサイズ</param>
        /// <param name="iv">初期化ベクトル</param>
        private static void GenerateKeyFromPassword(string password,
            int keySize,
            out byte[] key,
            int blockSize,
            out byte[] iv)
        {
            //塩（SALT）
            byte[] salt = System.Text.Encoding.UTF8.GetBytes("塩をひとつまみ加えてあら不思議！");
            //Rfc2898DeriveBytesオブジェクトを作成する
            Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt);
            //反復処理回数を指定する デフォルトで1000回
            deriveBytes.IterationCount = 1000;

            //秘密鍵を取得する
            key = deriveBytes.GetBytes(keySize / 8);
            //初期化ベクトルを取得する
            iv = deriveBytes.GetBytes(blockSize / 8);
        }

        /// <summary>
        /// ファイルへの書き込み
        /// </summary>
        /// <param name="outFile"></param>
        /// <param name="password"></param>
        /// <param name="passDat"></param>
        /// <returns></returns>
        public bool WriteToFile(string outFile, string password, StringBuilder passDat)
        {
            //暗号化したデータの出力先ストリーム
            FileStream outFileStream = null;
            // Encrypts the UTF-8 bytes of passDat and replaces the file's content with them. Any
            // exception closes the file, reports the failure and returns false. True is returned
            // only after all streams are closed.
            try
            {
                //RijndaelManagedオブジェクトを作成
                RijndaelManaged rijndael = new RijndaelManaged();
                //パスワードから共有鍵と初期化ベクトルを作成
                byte[] key, iv;
                // GenerateKeyFromPassword runs Rfc2898DeriveBytes over the password with a fixed
                // salt and 1000 iterations. With RijndaelManaged's default 256-bit key and 128-bit
                // block, that takes 32 key bytes and then the next 16 bytes as the IV. The same
                // password always yields the same key and IV, which ReadFromFile relies on to
                // decrypt.
                GenerateKeyFromPassword(
                    password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
                rijndael.Key = key;
                rijndael.IV = iv;

                //出力ファイルの作成
                if (File.Exists(outFile))
                {
                    // FileMode.Create truncates an existing file and File.Create makes a new one,
                    // so either way the old content is replaced.
                    outFileStream = new FileStream(outFile, FileMode.Create, FileAccess.Write);
                }
                else
                {
                    outFileStream = File.Create(outFile);
                }

                //暗号化オブジェクトの作成
                ICryptoTransform encryptor = rijndael.CreateEncryptor();
                //CryptoStreamの作成
                CryptoStream encStream = new CryptoStream(outFileStream, encryptor,
                    CryptoStreamMode.Write);

                //文字列をbyte型配列に変換
                Byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(passDat.ToString());

                //ストリームの書き込む
                encStream.Write(strBytes, 0, strBytes.Length);
                // Closing the CryptoStream writes the final padded block. Closing it before the
                // file stream matters, or the file would lack that last block.
                encStream.Close();
                encryptor.Dispose();
                outFileStream.Close();
            }
            catch
            {
                //書き込めなかったファイルも閉じる 残りを書き出せず例外になっても閉じられる
                if (outFileStream != null)
                {
                    // Errors while closing are swallowed so the message below is still shown.
                    try { outFileStream.Close(); } catch { }
                }
                lblMSG.Text = "ファイルの保存に失敗しました。";
                MsgBox.Show(this
                , "ファイルの保存に失敗しました。\n保存先のファイルが他のプログラムによってロックされている可能性があります。"
                , "エラー"
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);
                // PassFilePath is left unchanged, and Save returns false in turn.
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルからパスワードデータの取り出し
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public StringBuilder ReadFromFile(string inFile, string password)
        {
            //RijndaelManagedオブジェクトを作成
            RijndaelManaged rijndael = new RijndaelManaged();
            // Returns the decrypted text on success, an empty builder when the file does not
            // exist, and null when reading or decrypting throws. Open treats null as a wrong
            // password.
            StringBuilder passDat = new StringBuilder();

            //パスワードから共有鍵と初期化ベクトルを作成
            byte[] key, iv;
            // Same derivation as WriteToFile, so the right password reproduces the key and IV used
            // to write the file.
            GenerateKeyFromPassword(
                password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
            rijndael.Key = key;
            rijndael.IV = iv;

            // ファイルが存在しない場合は初期状態で返す
            if (!File.Exists(inFile) ) {
                // A missing file leaves PassFilePath and PasswordVal as they were, and the caller
                // builds an empty tree.
                return passDat;
            }

            //暗号化されたデータを取得する
            FileStream inFileStream = new FileStream(inFile, FileMode.Open, FileAccess.Read);

            //暗号化オブジェクトの作成
            ICryptoTransform decryptor = rijndael.CreateDecryptor();

            //暗号化されたパスワードデータを復号化するためのストリーム
            MemoryStream decStream = new MemoryStream();

            //１KBずつ復号化してストリームに書き込む
            byte[] buff = new byte[1024];
            int readSize;

            try
            {
                using (CryptoStream outStream =
                new CryptoStream(inFileStream, decryptor, CryptoStreamMode.Read))
                {
                    // Reads decrypted bytes in 1 KB chunks until Read returns 0. Padding is
                    // checked at the end of the data, where a wrong key usually throws.
                    while ((readSize = outStream.Read(buff, 0, buff.Length)) > 0)
                    {
                        decStream.Write(buff, 0, readSize);
                    }

                    // 復号化したデータを格納
                    passDat.Append(System.Text.Encoding.UTF8.GetString(decStream.ToArray()));
                }
                // Reached only without an exception, so a failed attempt keeps the previous path
                // and password.
                PassFilePath = inFile;
                PasswordVal = password;
            }
            catch
            {
               // null signals failure to Open, which then asks for the password.
               passDat = null;
            }
            
            //閉じる
            decryptor.Dispose();
            // Closed here on both outcomes. The using block has already disposed the CryptoStream.
            inFileStream.Close();
            
            return passDat;
        }

        /// <summary>
        /// ノード選択時処理 選ばれたノードの内容を表示する
        /// </summary>
        private void treeList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            #region NodeSelectの動作処理
            // The cast holds because AddNewNode creates only CustomTreeNode objects. The node's
            // kind is read from its icon.
            CustomTreeNode selNode = (CustomTreeNode)e.Node;

            switch (selNode.ImageIndex)
            {
                case (int)iconIndex.FileDef:
                case (int)iconIndex.FileAdd:
                case (int)iconIndex.FileUpd:
                    // These assignments fire TextChanged, but the values equal the node's own, so
                    // the handlers do not mark it changed.
                    SetVisibleInputCtrl(true);
                    txtUserID.Text = selNode.UserID;
                    txtPassword.Text = selNode.Password;
                    txtRemarks.Text = selNode.Remarks;
                    // Unchecking re-masks the password through chkDispPass_CheckedChanged each
                    // time an entry is selected.
                    chkDispPass.Checked = false;
                    break;
                case (int)iconIndex.DirDef:
                case (int)iconIndex.DirAdd:
                case (int)iconIndex.DirUpd:
                    SetVisibleInputCtrl(false);
                    break;
            }
            // The title box shows the name for folders and entries alike.
            txtTitle.Text = selNode.Text;
            #endregion
        }

        /// <summary>
        /// パスワード表示チェック時処理
        /// </summary>
        private void chkDispPass_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles masking only on txtPassword. The remarks box keeps the masking set in the
            // designer.
            if (chkDispPass.Checked)
            {
                txtPassword.UseSystemPasswordChar = false;
            }
            else
            {
                txtPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// ファイルを追加メニュークリック時処理
        /// </summary>
        private void menuAddFile_Click(object sender, EventArgs e)
        {
            // Adds under the selected node, or at root when none is selected. SetContextMenu
            // disables this item when an entry is selected.
            AddNewNode(treeList.SelectedNode, iconIndex.FileAdd);
            UpdFlg = true;
        }

        /// <summary>
        /// 削除ボタンクリック時処理
        /// </summary>
        private void menuDel_Click(object sender, EventArgs e)
        {
            // Removes the node with its whole subtree. The Delete item is enabled only when a node
            // is selected, and the blank-name case also requires a selected node.
            treeList.SelectedNode.Remove();
            UpdFlg = true;
        }

        /// <summary>
        /// フォルダを追加ボタンクリック時処理
        /// </summary>
        private void menuAddDir_Click(object sender, EventArgs e)
        {
            AddNewNode(treeList.SelectedNode, iconIndex.DirAdd);
            UpdFlg = true;
        }

        /// <summary>
        /// 親ノードに新規ノードを追加する
        /// </summary>
        /// <param name="parentNode">親ノード</param>
        private CustomTreeNode AddNewNode(TreeNode parentNode, iconIndex imgIndex)
        {
            // The icon decides kind and state. The node joins its collection before Text is set,
            // so GetNewTitle checks all siblings, and the new node's empty text cannot match.
            CustomTreeNode newNode = new CustomTreeNode();
            newNode.ImageIndex = (int)imgIndex;
            newNode.SelectedImageIndex = (int)imgIndex;
            if (parentNode == null)
            {
                treeList.Nodes.Add(newNode);
                newNode.Text = GetNewTitle(treeList.Nodes, DefTitle);
            }
            else
            {
                parentNode.Nodes.Add(newNode);
                newNode.Text = GetNewTitle(parentNode.Nodes, DefTitle);
            }
            // Selecting raises BeforeSelect and AfterSelect, which highlight the node and show or
            // hide the entry fields. AddByFullNodeName relies on this selection to receive loaded
            // values.
            treeList.SelectedNode = newNode;
            // BeginEdit returns at once, and the typed name arrives later in
            // treeList_AfterLabelEdit.
            newNode.BeginEdit();
            return newNode;
        }

        /// <summary>
        /// ツリーに存在する名称と被らない名称を取得する
        /// </summary>
        /// <param name="nodes">ノードリスト</param>
        /// <param name="baseTitle">名称</param>
        /// <returns>重複しない名称</returns>
        private string GetNewTitle(TreeNodeCollection nodes, string baseTitle)
        {
            // Tries baseTitle, then baseTitle(1), baseTitle(2) and so on, returning the first that
            // equals no sibling's text. With siblings "A" and "A(1)", candidate 0 and candidate 1
            // are taken, so "A(2)" is returned. The comparison is exact and case-sensitive.
            int cnt = 0;
            string tmpTitle = string.Empty;
            bool contFlg = true;

            while (contFlg)
            {
                tmpTitle = GetNewTitle(baseTitle, cnt);
                contFlg = false;
                foreach (TreeNode item in nodes)
                {
                    if (item.Text.Equals(tmpTitle))
                    {
                        contFlg = true;
                        break;
                    }
                }
                // cnt also advances after the winning candidate, but tmpTitle already holds the
                // result.
                cnt++;
            }
            return tmpTitle;
        }

        /// <summary>
        /// 重複をさけるための添え字を付けたタイトル生成処理
        /// </summary>
        /// <param name="baseTitle">ベース文字</param>
        /// <param name="num">タイトルの添え字</param>
        /// <returns>使用可能なタイトル</returns>
        private string GetNewTitle(string baseTitle, int num)
        {
            // 0 means no suffix: ("A", 0) gives "A" and ("A", 3) gives "A(3)".
            if (num == 0)
            {
                return baseTitle;
            }
            else
            {
                return baseTitle + "(" + num.ToString() + ")";
            }
        }

        /// <summary>
        /// Walks a record path segment by segment from the roots, descending into a child whose
        /// name matches, or creating one. A missing segment that is not the last becomes a folder,
        /// and the last becomes an entry. Empty segments are skipped, so "A\B\", written for an
        /// empty folder, splits into "A", "B", "" and B becomes a folder.
        /// </summary>
        private void AddByFullNodeName(string fullNodePath)
        { 
            string[] nodeNames = fullNodePath.Split('\\');
            CustomTreeNode getNode = null;
            CustomTreeNode addNode = null;

            for (int i = 0; i < nodeNames.Length; i++)
            {
                if (!nodeNames[i].Equals(string.Empty))
                {
                    TreeNodeCollection nodes;
                    if (getNode == null)
                    {
                        nodes = treeList.Nodes;
                    }
                    else
                    {
                        nodes = getNode.Nodes;
                    }

                    int j;
                    for (j = 0; j < nodes.Count; j++)
                    {
                        // Node Text holds unescaped names, so the segment is unescaped before
                        // comparing.
                        if (nodes[j].Text.Equals(DescStr(nodeNames[i])))
                        {
                            getNode = (CustomTreeNode)nodes[j];
                            break;
                        }
                    }
                    // j equal to Count means no sibling matched and a node must be created.
                    if (j == nodes.Count)
                    {
                        if (i != nodeNames.Length - 1)
                        {
                            // While getNode is still null, AddNewNode adds at root level.
                            addNode = AddNewNode(getNode, iconIndex.DirDef);
                        }
                        else
                        {
                            addNode = AddNewNode(getNode, iconIndex.FileDef);
                        }
                        // Replaces the default title with the stored name. The new node stays
                        // selected for the field assignments in SetPassDat.
                        addNode.Text = DescStr(nodeNames[i]);
                        getNode = addNode;
                       
                    }
                }
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// 右クリック時処理
        /// </summary>
        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            // ドラッグ開始判定用の押下位置の周り
            DragNode = null;
            // Rectangle centered on the press point, twice the system drag size each way. With a
            // 4x4 drag size and a press at (50,30), it spans (46,26) to (54,34).
            DragRect = new Rectangle(e.X - SystemInformation.DragSize.Width, e.Y - SystemInformation.DragSize.Height,
                SystemInformation.DragSize.Width * 2, SystemInformation.DragSize.Height * 2);
            if (e.Button == MouseButtons.Right)
            {
                TreeNode targetNode = treeList.SelectedNode;
                if (targetNode != null)
                {
                    // If the selected node's name is blank, the selection is not moved: only
                    // rename and delete are enabled, and Sort keeps its previous state.
                    if (targetNode.Text.Trim().Equals(string.Empty))
                    {
                        contMenu.Items[(int)contextIndex.DirAdd].Enabled = false;
                        contMenu.Items[(int)contextIndex.FileAdd].Enabled = false;
                        contMenu.Items[(int)contextIndex.EditName].Enabled = true;
                        contMenu.Items[(int)contextIndex.Delete].Enabled = true;
                    }
                    else
                    {
                        // Otherwise the selection moves to the node under the pointer, or to null
                        // on empty space.
                        SetContextMenu(treeList.GetNodeAt(e.X, e.Y));
                    }
                }
                else
                {
                    SetContextMenu(treeList.GetNodeAt(e.X, e.Y));
                }

            }
        }

        /// <summary>
        /// 選択ノードに応じてコンテキストメニューの有効無効を設定
        /// </summary>
        private void SetContextMenu(TreeNode selNode)
        {
            // The old selection's custom colors are reset first. The selection then moves to
            // selNode, which may be null.
            if (treeList.SelectedNode != null)
            {
                treeList.SelectedNode.BackColor = SystemColors.Window;
                treeList.SelectedNode.ForeColor = SystemColors.WindowText;
            }
            treeList.SelectedNode = selNode;

            // No node means acting at root level, so both add items work and there is nothing to
            // delete.
            if (treeList.SelectedNode == null)
            {
                contMenu.Items[(int)contextIndex.DirAdd].Enabled = true;
                contMenu.Items[(int)contextIndex.FileAdd].Enabled = true;
                contMenu.Items[(int)contextIndex.EditName].Enabled = true;
                contMenu.Items[(int)contextIndex.Delete].Enabled = false;
                contMenu.Items[(int)contextIndex.Sort].Enabled = true;
            }
            else
            {
                switch (treeList.SelectedNode.ImageIndex)
                {
                    case (int)iconIndex.FileDef:
                    case (int)iconIndex.FileAdd:
                    case (int)iconIndex.FileUpd:
                        // Entries cannot hold children, so both add items are disabled.
                        contMenu.Items[(int)contextIndex.DirAdd].Enabled = false;
                        contMenu.Items[(int)contextIndex.FileAdd].Enabled = false;
                        contMenu.Items[(int)contextIndex.EditName].Enabled = true;
                        contMenu.Items[(int)contextIndex.Delete].Enabled = true;
                        contMenu.Items[(int)contextIndex.Sort].Enabled = true;
                        break;
                    case (int)iconIndex.DirDef:
                    case (int)iconIndex.DirAdd:
                    case (int)iconIndex.DirUpd:
                        contMenu.Items[(int)contextIndex.DirAdd].Enabled = true;
                        contMenu.Items[(int)contextIndex.FileAdd].Enabled = true;
                        contMenu.Items[(int)contextIndex.EditName].Enabled = true;
                        contMenu.Items[(int)contextIndex.Delete].Enabled = true;
                        contMenu.Items[(int)contextIndex.Sort].Enabled = true;
                        break;
                }
            }
        }

        private void treeList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Draws the selection by hand: the previous node gets normal colors and the new one
            // gets highlight colors. SelNode records it so code that deselects can reset its
            // colors.
            TreeNode curNode = treeList.SelectedNode;
            if (curNode != null)
            {
                curNode.BackColor = SystemColors.Window;
                curNode.ForeColor = SystemColors.WindowText;
                e.Node.BackColor = SystemColors.Highlight;
                e.Node.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                e.Node.BackColor = SystemColors.Highlight;
                e.Node.ForeColor = SystemColors.HighlightText;
            }
            SelNode = e.Node;
        }

        /// <summary>
        /// Saveボタン押下時処理
        /// </summary>
        private void menuSave_Click(object sender, EventArgs e)
        {
            Save(PassFilePath, PasswordVal, true);
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pass"></param>
        /// <param name="askFlg"></param>
        /// <returns></returns>
        public bool Save(string path,string pass,bool askFlg ) 
        {
            // The current path and password are kept so each cancel path below restores them. With
            // askFlg false, no dialog appears and the write goes straight to path.
            string beforePass = PasswordVal;
            string beforePath = PassFilePath;
            if (askFlg)
            {
                // An empty path means no file yet (or Save As), so the save dialog picks one.
                if (path.Equals(""))
                {
                    if (SFD.ShowDialog() != DialogResult.OK)
                    {
                        lblMSG.Text = "ファイルの保存をキャンセルしました。";
                        PassFilePath = beforePath;
                        PasswordVal = beforePass;
                        return false;
                    }
                    else
                    {
                        path = SFD.FileName;
                    }
                }
                // The pass argument only decides whether to offer setting a password. Answering No
                // continues with the current PasswordVal, and cancelling the password dialog
                // abandons the save.
                if (pass.Equals("") && MsgBox.Show(this
                , "パスワードが設定されていません。\nパスワードを設定しますか？"
                , "確認"
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question
                , MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                {

                    frmCP.Mode = frmChPass.eMode.SaveWithPass;
                    frmCP.ShowDialog();
                    if (frmCP.RetVal != DialogResult.OK)  
                    {
                        lblMSG.Text = "ファイルの保存をキャンセルしました。";
                        PassFilePath = beforePath;
                        PasswordVal = beforePass;
                        return false;
                    }
                }

                // Final confirmation. Anything but Yes cancels.
                if (MsgBox.Show(this, "保存してもよろしいですか?", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    lblMSG.Text = "ファイルの保存をキャンセルしました。";
                    PassFilePath = beforePath;
                    PasswordVal = beforePass;
                    return false;
                }
            }

            // ファイルへの書き込み
            if (!WriteToFile(path, PasswordVal
                , GetPassDat(null, new StringBuilder(), FType.DAT)))
            {
                // WriteToFile has already reported the failure, and PassFilePath is left
                // unchanged.
                return false;
            }
            // The saved path becomes current, so the next Save writes there without asking for a
            // location.
            PassFilePath = path;
             // アイコンのリセット
            ResetIcons(null);
            lblMSG.Text = "ファイルを保存しました。";
            return true;
        }

        /// <summary>
        /// ユーザID更新時処理
        /// </summary>
        private void txtUserID_TextChanged(object sender, EventArgs e)
        {
            // Copies the box into the selected node only when the value differs, so AfterSelect
            // filling the boxes marks nothing. With no selection the edit is ignored. This handler
            // also delivers loaded values during SetPassDat.
            if (treeList.SelectedNode != null && ((CustomTreeNode)treeList.SelectedNode).UserID != txtUserID.Text)
            {
                ((CustomTreeNode)treeList.SelectedNode).UserID = txtUserID.Text;
                SetStateUpdt(treeList.SelectedNode);
            }

        }

        /// <summary>
        /// パスワード更新時処理
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the user ID handler, applied to the password.
            if (treeList.SelectedNode != null && ((CustomTreeNode)treeList.SelectedNode).Password != txtPassword.Text)
            {
                ((CustomTreeNode)treeList.SelectedNode).Password = txtPassword.Text;
                SetStateUpdt(treeList.SelectedNode);
            }
        }

        /// <summary>
        /// 備考更新時処理
        /// </summary>
        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the user ID handler, applied to the remarks.
            if (treeList.SelectedNode != null && ((CustomTreeNode)treeList.SelectedNode).Remarks != txtRemarks.Text)
            {
                ((CustomTreeNode)treeList.SelectedNode).Remarks = txtRemarks.Text;
                SetStateUpdt(treeList.SelectedNode);
            }
        }

        /// <summary>
        /// 変更フラグを立てる
        /// </summary>
        /// <param name="node">対象ノード</param>
        private void SetStateUpdt(TreeNode node)
        {
            // Only Def becomes Upd. A node still marked Add keeps that icon. UpdFlg is set either
            // way.
            switch (node.ImageIndex)
            {
                case (int)iconIndex.FileDef:
                    node.ImageIndex = (int)iconIndex.FileUpd;
                    node.SelectedImageIndex = (int)iconIndex.FileUpd;
                    break;
                case (int)iconIndex.DirDef:
                    node.ImageIndex = (int)iconIndex.DirUpd;
                    node.SelectedImageIndex = (int)iconIndex.DirUpd;
                    break;
            }
            UpdFlg = true;
        }

        /// <summary>
        /// ノード名変更後処理
        /// </summary>
        private void treeList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when editing ends without a change, and then nothing happens. A blank
            // name is rejected silently.
            if (e.Label != null)
            {
                if (e.Label.Trim().Equals(string.Empty))
                {
                    e.CancelEdit = true;
                    return;
                }
                SetStateUpdt(e.Node);
                TreeNodeCollection nodes;
                if (e.Node.Parent == null)
                {
                    nodes = treeList.Nodes;
                }
                else
                {
                    nodes = e.Node.Parent.Nodes;
                }

                // The name must be unique among siblings only. The node itself is skipped, so
                // confirming its current name passes.
                foreach (TreeNode item in nodes)
                {
                    if (!item.Equals(e.Node))
                    {
                        if (item.Text == e.Label)
                        {
                            MsgBox.Show(this
                                , "同名のノードがすでにあります。"
                                , "確認"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Information);
                            e.CancelEdit = true;
                            return;
                        }
                    }
                }
                // Assigned explicitly so txtTitle can show the accepted name at once.
                e.Node.Text = e.Label;
                txtTitle.Text = e.Node.Text;
            }
        }

        /// <summary>
        /// 名称変更メニュー選択時処理
        /// </summary>
        private void menuEditName_Click(object sender, EventArgs e)
        {
            // EditName stays enabled with nothing selected, so the null check is needed here.
            if (treeList.SelectedNode != null)
            {
                treeList.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// 入力画面の表示非表示切り替え
        /// </summary>
        /// <param name="flg"></param>
        private void SetVisibleInputCtrl(bool flg)
        {
            // The title box and its label stay visible for both folders and entries.
            txtUserID.Visible = flg;
            txtPassword.Visible = flg;
            txtRemarks.Visible = flg;
            lblUserID.Visible = flg;
            lblPassword.Visible = flg;
            lblRemarks.Visible = flg;

            btnCopyUserID.Visible = flg;
            btnCopyPassword.Visible = flg;
            chkDispPass.Visible = flg;
        }

        /// <summary>
        /// ユーザIDコピーボタン押下時処理
        /// </summary>
        private void btnCopyUserID_Click(object sender, EventArgs e)
        {
            // Copies the box content, which mirrors the selected entry's user ID.
            Clipboard.SetText(txtUserID.Text);
            lblMSG.Text = "ユーザIDをクリップボードにコピーしました。";
        }

        /// <summary>
        /// パスワードコピーボタン押下時処理
        /// </summary>
        private void btnCopyPassword_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtPassword.Text);
            lblMSG.Text = "パスワードをクリップボードにコピーしました。";
        }

        /// <summary>
        /// クリアボタン押下時処理
        /// </summary>
        private void btnClearClipboard_Click(object sender, EventArgs e)
        {
            // Empties the clipboard whether or not this program put a value there.
            Clipboard.Clear();
            lblMSG.Text = "クリップボードをクリアしました。";
        }

        /// <summary>
        /// パスワード変更ボタン押下時処理
        /// </summary>
        private void menuChangePass_Click(object sender, EventArgs e)
        {
            // Change mode. The dialog receives this form at construction and does the rest.
            frmCP.Mode = frmChPass.eMode.Change;
            frmCP.ShowDialog();
        }

        /// <summary>
        /// 「開く」メニュー押下時処理
        /// </summary>
        private void menuOpen_Click(object sender, EventArgs e)
        {
            // 変更フラグ見て聞いていいのか確認
            if (CanClose(OpenMsg))
            {
                // Runs only after CanClose agrees. It opens with an empty password first, and Open
                // prompts if decryption fails.
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    Open(OFD.FileName,"");
                }
            }
        }

        /// <summary>
        /// ファイルを開くための処理呼び出し処理
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="pass">パスワード</param>
        private void Open(string path, string pass) 
        {
            // 操作の有効無効を切り替え
            SetVisibleInputCtrl(false);
            // 選択を外し、入力値の破棄が選択中のノードへ書き込まれないようにする
            SetContextMenu(null);
            // 入力値の破棄
            txtTitle.Text = "";
            // SetContextMenu(null) above cleared the selection, so these clears reach no node.
            txtUserID.Text = "";
            txtPassword.Text = "";
            // Unchecking re-masks the password box.
            chkDispPass.Checked = false;
            // パスワードDatを取得
            StringBuilder passDat = ReadFromFile(path, pass);

            // パスワードが違った場合はパスワード入力出す
            if (passDat == null)
            {
                // The prompt gets the file path, and what follows happens in that dialog.
                frmIP.FilePath = path;
                frmIP.ShowDialog();
            }
            else
            {
                // Success, or a missing file, which gives an empty tree.
                SetPassDat(passDat);
            }

            // A non-empty path means some read has succeeded or a save happened, so changing the
            // password is possible.
            if (!PassFilePath.Equals(""))
            {
                menuChangePass.Enabled = true;
                lblMSG.Text = "ファイルを開きました。";
            }
        }

        /// <summary>
        /// サイズ変更時再計算
        /// </summary>
        private void splitContainer3_Panel1_Resize(object sender,
            EventArgs e)
        {
            // Keeps the three text boxes as wide as their panel.
            txtTitle.Width = splitContainer3.Panel1.Width;
            txtUserID.Width = txtTitle.Width;
            txtPassword.Width = txtTitle.Width;
        }

        /// <summary>
        /// 別名保存クリック時処理 強制的に保存ダイアログ表示
        /// </summary>
        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            // An empty path forces the save dialog, and an empty pass forces the set-password
            // question.
            Save("","", true);
        }

        /// <summary>
        /// CSV出力メニュー押下時処理
        /// </summary>
        private void menuExport_Click(object sender, EventArgs e)
        {
            // Writes the tree as unencrypted UTF-8 CSV, every field in quotes, replacing the
            // chosen file. UpdFlg and the icons are not changed. Failures close the file and are
            // reported.
            FileStream outFileStream = null;
            try
            {
                string path = "";
                if (SFD2.ShowDialog() != DialogResult.OK)
                {
                    lblMSG.Text = "エクスポートをキャンセルしました。";
                    return;
                }
                path = SFD2.FileName;

                //出力ファイルの作成
                if (File.Exists(path))
                {
                    outFileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                }
                else
                {
                    outFileStream = File.Create(path);
                }
                //文字列をbyte型配列に変換
                Byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(GetPassDat(null, new StringBuilder(), FType.CSV).ToString());

                //ストリームの書き込む
                outFileStream.Write(strBytes, 0, strBytes.Length);
                // Closed on success here, and in the catch block on failure.
                outFileStream.Close();
                lblMSG.Text = "ファイルを保存しました。";
            }
            catch
            {
                //書き込めなかったファイルも閉じる 残りを書き出せず例外になっても閉じられる
                if (outFileStream != null)
                {
                    try { outFileStream.Close(); } catch { }
                }
                lblMSG.Text = "ファイルの保存に失敗しました。";
                MsgBox.Show(this
                , "ファイルの保存に失敗しました。\n保存先のファイルが他のプログラムによってロックされている可能性があります。"
                , "エラー"
                , MessageBoxButtons.OK
                , MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// 終了メニュー押下時処理
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting CloseFlg makes FormClosing ask about unsaved changes instead of hiding to
            // the tray.
            CloseFlg = true;
            Close();
        }

        /// <summary>
        /// フォームを閉じる時の処理
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With CloseFlg set, closing proceeds only if CanClose agrees. Otherwise the close is
            // cancelled, the window hides, and the tray "show" item is enabled.
            if (CloseFlg)
            {
                if (!CanClose(CloseMsg)) e.Cancel = true;
            }
            else
            {
                e.Cancel = true;
                Visible = false;
                cmsMenuOpen.Enabled = true;
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        private void cmsMenuExit_Click(object sender, EventArgs e)
        {
            // The tray icon is hidden before exiting so it does not linger. Application.Exit
            // raises FormClosing, where CanClose may refuse, and the refusal comes back in
            // ce.Cancel.
            CloseFlg = true;
            ni.Visible = false;
            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
            Application.Exit(ce);
            //終了をキャンセルした場合は隠れたウィンドウへ戻れるようにアイコンを戻す
            if (ce.Cancel) ni.Visible = true;
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        private void cmsMenuOpen_Click(object sender, EventArgs e)
        {
            // Shows the window hidden by FormClosing or by minimizing.
            Visible = true;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Disables the tray "show" item on the first display.
            cmsMenuOpen.Enabled = false;
        }

        /// <summary>
        /// 閉じてもいいかを判定し，変更ありの場合は聞く
        /// </summary>
        /// <param name="msg">問い合わせメッセージ</param>
        /// <returns></returns>
        private bool CanClose(string msg)
        {
            // The question asks whether to proceed without saving. Yes discards the changes, No
            // saves (with prompts) and proceeds only if the save succeeds, and Cancel, the
            // default, stops. With no changes it returns true without asking.
            if (UpdFlg)
            {
                DialogResult ret = MsgBox.Show(this
              , msg
              , "確認"
              , MessageBoxButtons.YesNoCancel
              , MessageBoxIcon.Question
              , MessageBoxDefaultButton.Button3);
                if (ret == DialogResult.Yes)
                {
                    return true;
                }
                else if (ret == DialogResult.No)
                {
                    if (!Save(PassFilePath, PasswordVal,true))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ショートカットキーの処理
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each shortcut calls PerformClick, so keys and menus share handlers. Alt+F4 goes
            // through Exit and sets CloseFlg, so it quits instead of hiding. Other keys pass to
            // the base class.
            switch (keyData)
            {
                case Keys.Control | Keys.S:
                    menuSave.PerformClick();
                    return true;
                case Keys.Control | Keys.Shift| Keys.S:
                    menuSaveAs.PerformClick();
                    return true;
                case Keys.Control | Keys.O:
                    menuOpen.PerformClick();
                    return true;
                case Keys.Control | Keys.P:
                    menuChangePass.PerformClick();
                    return true;
                case Keys.Control | Keys.E:
                    menuExport.PerformClick();
                    return true;
                case Keys.Alt | Keys.F4:
                    menuExit.PerformClick();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion

        #region 入出力メソッド

        /// <summary>
        /// Recursive serializer, called with null and an empty path to start from the roots. Each
        /// child's path is the parent path plus its escaped name, plus "\" for folders. A node
        /// without children writes one record; folders with children write nothing themselves. DAT
        /// example: folder Web holding entry Mail with user "a,b" gives "Web\Mail,a%cb,pass,note".
        /// An empty folder Old gives "Old\,,,".
        /// </summary>
        private StringBuilder GetPassDat(CustomTreeNode node,StringBuilder path,FType type)
        {
            // 出力用のデータリスト
            StringBuilder strBuild = new StringBuilder();
            StringBuilder nodePath = new StringBuilder();
            TreeNodeCollection nodes;
            string escapeSignal;
            
            // 渡されたノードがNull以外の場合ノードの子を見る。初回[node]はnull
            if (node == null)
            {
                nodes = treeList.Nodes;
            }
            else
            {
                nodes = node.Nodes;
            }
            if (type == FType.CSV)
            {
                escapeSignal = "\"";
            }
            else
            {
                escapeSignal = string.Empty;
            }

            // With no root nodes the output is empty. A childless node writes its own record.
            if (nodes.Count == 0)
            {
                if (node != null)
                {
                    strBuild.Append(escapeSignal);
                    strBuild.Append(path);
                    strBuild.Append(escapeSignal);
                    strBuild.Append(",");
                    strBuild.Append(escapeSignal);
                    strBuild.Append(EscStr(node.UserID,type));
                    strBuild.Append(escapeSignal);
                    strBuild.Append(",");
                    strBuild.Append(escapeSignal);
                    strBuild.Append(EscStr(node.Password,type));
                    strBuild.Append(escapeSignal);
                    strBuild.Append(",");
                    strBuild.Append(escapeSignal);
                    strBuild.Append(EscStr(node.Remarks,type));
                    strBuild.Append(escapeSignal);
                    strBuild.Append(Environment.NewLine);
                }
            }
            else
            {
                 for (int i = 0; i < nodes.Count; i++)
                {
                    // One builder is reused across iterations. The recursive call copies it into
                    // its own output before the next Clear.
                    nodePath.Clear();
                    nodePath.Append(path);
                    nodePath.Append(EscStr(nodes[i].Text,type));
                    switch (nodes[i].ImageIndex)
                    {
                        case (int)iconIndex.DirDef:
                        case (int)iconIndex.DirAdd:
                        case (int)iconIndex.DirUpd:
                            // The trailing backslash marks folders, and AddByFullNodeName reads an
                            // empty folder's path ending in it as a folder.
                            nodePath.Append("\\");
                            break;
                    }
                    strBuild.Append(GetPassDat((CustomTreeNode)nodes[i], nodePath,type));
                 }
            }
            return strBuild;
        }
        #endregion

        /// <summary>
        /// 選択ノード以下のノードを並べる
        /// </summary>
        private void menuSort_Click(object sender, EventArgs e)
        {
            // Sorts only the sibling list that holds the selected node, or the roots when nothing
            // is selected. Deeper levels are left as they are.
            if (SelNode != null)
            {
                SelNode.BackColor = SystemColors.Window;
                SelNode.ForeColor = SystemColors.WindowText;
                SelNode = null;
            }
            TreeNodeCollection nodes;
            if (treeList.SelectedNode == null)
            {
                nodes = treeList.Nodes;
            }
            else if (treeList.SelectedNode.Parent == null)
            {
                nodes = treeList.Nodes;
            }
            else
            {
                nodes = treeList.SelectedNode.Parent.Nodes;
                // Expands the selected node; its own children are not sorted.
                treeList.SelectedNode.Expand();
            }
            treeList.SelectedNode = null;
            SortTreeNode(nodes);
        }

        /// <summary>
        /// 対象ノードリストを名称順に並び替える
        /// </summary>
        /// <param name="nodeList">対象ノードリスト</param>
        private void SortTreeNode(TreeNodeCollection nodeList)
        {
            // For each position i, compares with every later j, and when i's text is greater,
            // swaps them: j is moved to i, then the old i (now at i+1) is moved to j. With
            // [c,x,a], i=0 and j=2, a goes to 0 giving [a,c,x], then c goes to 2 giving [a,x,c].
            // CompareTo uses culture-sensitive comparison. Both swapped nodes are marked changed.
            int i, j;
            TreeNode node;
            for (i = 0; i < nodeList.Count - 1; i++)
            {
                for (j = i + 1; j < nodeList.Count; j++)
                {
                    if (nodeList[i].Text.CompareTo(nodeList[j].Text) > 0)
                    {
                        node = nodeList[j];
                        SetStateUpdt(node);
                        nodeList.Remove(node);
                        nodeList.Insert(i, node);
                        node = nodeList[i + 1];
                        SetStateUpdt(node);
                        nodeList.Remove(node);
                        nodeList.Insert(j, node);
                    }
                }
            }
            return;
        }
        
        private void treeList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Selects the dragged node and arms DragNode. The actual DoDragDrop call waits for
            // treeList_MouseMove.
            treeList.SelectedNode = (TreeNode)e.Item;
            treeList.Focus();
            // ドラッグは押下位置の周りを出たマウス移動で始める (treeList_MouseMove)
            DragNode = (TreeNode)e.Item;
        }

        /// <summary>
        /// マウス移動時処理 押下位置の周りを出たらドラッグを始める
        /// (Mono の TreeView は押下位置の周りではクリックの選択を保留しており、
        /// 保留したままドラッグ中の選択解除に当たると例外となる)
        /// </summary>
        private void treeList_MouseMove(object sender, MouseEventArgs e)
        {
            // Starts only with a button held and the pointer outside DragRect. DragNode is cleared
            // first so each press starts at most one drag, and DoDragDrop returns after the drop
            // or cancel.
            if (DragNode != null && e.Button != MouseButtons.None && !DragRect.Contains(e.Location))
            {
                TreeNode dragNode = DragNode;
                DragNode = null;
                treeList.DoDragDrop(dragNode, DragDropEffects.All);
            }
        }

        private void treeList_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CustomTreeNode)))
            {
                // Copy is chosen when bit 0x8 of the key state is set and copy is allowed,
                // otherwise Move. treeList_DragDrop moves the node for either effect.
                if ((e.KeyState & 0x8) == 0x8 && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            if (e.Effect != DragDropEffects.None)
            {
                TreeView treeView = (TreeView)sender;
                // The drag position arrives in screen coordinates and is converted to tree client
                // coordinates.
                CustomTreeNode moveTargetNode = (CustomTreeNode)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y) ));
                CustomTreeNode movedNode = (CustomTreeNode)e.Data.GetData(typeof(CustomTreeNode));
                // A valid target is an existing folder that is neither the dragged node nor inside
                // its subtree. It is selected as visual feedback.
                if (moveTargetNode != null && moveTargetNode != movedNode && !IsChildNode(movedNode,moveTargetNode) && !IsFileNode(moveTargetNode))
                {
                    DragBar.Visible = false;
                    if (!moveTargetNode.IsSelected)
                    {
                        treeView.SelectedNode = moveTargetNode;
                    }
                }
                else if (moveTargetNode == null)
                {
                    // Empty space means a drop at root level, and the bar is drawn at the bottom
                    // of the last root node. The tree holds at least the dragged node, so Nodes is
                    // not empty.
                    DragBar.Location = new Point(10,treeView.Nodes[treeView.Nodes.Count-1].Bounds.Bottom);
                    DragBar.Visible = true;
                    treeView.SelectedNode = null;
                    if (SelNode != null)
                    {
                        SelNode.BackColor = SystemColors.Window;
                        SelNode.ForeColor = SystemColors.WindowText;
                        SelNode = null;
                    }
                }
                else
                {
                    // Entries, the node itself and its own descendants are refused.
                    DragBar.Visible = false;
                    e.Effect = DragDropEffects.None;
                }
            }
          }

        private void treeList_DragDrop(object sender, DragEventArgs e)
        {
            // The same target rules are checked again at the drop point.
            DragBar.Visible = false;
            if (e.Data.GetDataPresent(typeof(CustomTreeNode)))
            {
                TreeView treeView = (TreeView)sender;
                CustomTreeNode movedNode = (CustomTreeNode)e.Data.GetData(typeof(CustomTreeNode));
                CustomTreeNode moveTargetNode = (CustomTreeNode)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
                if (moveTargetNode != null && moveTargetNode != movedNode && !IsChildNode(movedNode, moveTargetNode)&& !IsFileNode(moveTargetNode))
                {
                    // Renamed only when the parent changes. For example, "Mail" dropped into a
                    // folder that already has "Mail" becomes "Mail(1)". Under the same parent the
                    // node would clash with its own name.
                    if (moveTargetNode!= movedNode.Parent)
                    {
                        movedNode.Text = GetNewTitle(moveTargetNode.Nodes,movedNode.Text);
                    }
                    // Detaches from the old parent before attaching to the new one.
                    movedNode.Remove();
                    moveTargetNode.Nodes.Add(movedNode);
                    moveTargetNode.Expand();
                    treeView.SelectedNode = movedNode;
                    // The moved node is marked changed, Def becoming Upd.
                    SetStateUpdt(movedNode);
                }
                else if (moveTargetNode == null)
                { 
                    // Comparing null with Parent tells whether the node is already at root.
                    if (moveTargetNode != movedNode.Parent)
                    {
                        movedNode.Text = GetNewTitle(treeView.Nodes, movedNode.Text);
                    }
                    movedNode.Remove();
                    treeView.Nodes.Add(movedNode);
                    treeView.SelectedNode = movedNode;
                    SetStateUpdt(movedNode);
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// True when parentNode is any ancestor of childNode. For A\B\C, IsChildNode(A, C) sees B,
        /// recurses with B, finds A and returns true. For a root node it returns false.
        /// </summary>
        private static bool IsChildNode(TreeNode parentNode, TreeNode childNode)
        {
            if (childNode.Parent == parentNode)
            {
                return true;
            }
            else if (childNode.Parent != null)
            {
                return IsChildNode(parentNode, childNode.Parent);
            }
            else
            {
                return false;
            }
        }

        private static bool IsFileNode(TreeNode targetNode)
        {
            // Entry kind is read from the icon, whatever its state.
            switch (targetNode.ImageIndex)
            {
                case (int)iconIndex.FileDef:
                case (int)iconIndex.FileUpd:
                case (int)iconIndex.FileAdd:
                    return true;
                default:
                    return false;
            }
        }

        private void treeList_DragLeave(object sender, EventArgs e)
        {
            // Hides the root-drop line when the pointer leaves the tree during a drag.
            DragBar.Visible = false;
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMANDイベント捕捉 最小化時はタスクトレイに格納する
            if (m.Msg == 274) // WM_SYSCOMMAND
            {
                // The low four bits of the system command are masked off because Windows uses them
                // internally.
                int wmSysCommand = m.WParam.ToInt32() & 0xFFF0;
                switch (wmSysCommand)
                {
                    // SC_MINIMIZE押下時処理
                    case 0xF020:
                        // Minimizing hides the window instead; the message is not passed on, so no
                        // minimize takes place.
                        Visible = false;
                        return;
                    // SC_MAXIMIZE押下時処理
                    case 0xF030:
                        base.WndProc(ref m);
                        return;
                    // SC_RESTORE押下時処理
                    case 0xF120:
                        base.WndProc(ref m);
                        return;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }

        private void ni_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on the tray icon shows the window. A right click also opens the tray menu
            // set in the designer.
            Visible = true;
        }
    }
}
