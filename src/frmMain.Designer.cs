namespace BRANODEX
{
    partial class frmMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.treeList = new System.Windows.Forms.TreeView();
            this.contMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAddDir = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSort = new System.Windows.Forms.ToolStripMenuItem();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.btnCopyPassword = new System.Windows.Forms.Button();
            this.chkDispPass = new System.Windows.Forms.CheckBox();
            this.btnCopyUserID = new System.Windows.Forms.Button();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChangePass = new System.Windows.Forms.ToolStripMenuItem();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ni = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.contMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.menu.SuspendLayout();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.Location = new System.Drawing.Point(0, 24);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.treeList);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.AutoScroll = true;
            this.spcMain.Panel2.Controls.Add(this.splitContainer1);
            this.spcMain.Size = new System.Drawing.Size(505, 242);
            this.spcMain.SplitterDistance = 166;
            this.spcMain.TabIndex = 0;
            // 
            // treeList
            // 
            this.treeList.AllowDrop = true;
            this.treeList.ContextMenuStrip = this.contMenu;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.ImageIndex = 0;
            this.treeList.ImageList = this.iconList;
            this.treeList.LabelEdit = true;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.SelectedImageIndex = 0;
            this.treeList.Size = new System.Drawing.Size(162, 238);
            this.treeList.TabIndex = 0;
            this.treeList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeList_AfterLabelEdit);
            this.treeList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeList_ItemDrag);
            this.treeList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeList_BeforeSelect);
            this.treeList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeList_AfterSelect);
            this.treeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList_DragDrop);
            this.treeList.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            this.treeList.DragLeave += new System.EventHandler(this.treeList_DragLeave);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
            this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseMove);
            // 
            // contMenu
            // 
            this.contMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddDir,
            this.menuAddFile,
            this.menuEditName,
            this.menuDel,
            this.menuSort});
            this.contMenu.Name = "contMenu";
            this.contMenu.Size = new System.Drawing.Size(153, 136);
            // 
            // menuAddDir
            // 
            this.menuAddDir.Name = "menuAddDir";
            this.menuAddDir.Size = new System.Drawing.Size(152, 22);
            this.menuAddDir.Text = "フォルダを追加";
            this.menuAddDir.Click += new System.EventHandler(this.menuAddDir_Click);
            // 
            // menuAddFile
            // 
            this.menuAddFile.Name = "menuAddFile";
            this.menuAddFile.Size = new System.Drawing.Size(152, 22);
            this.menuAddFile.Text = "ファイルを追加";
            this.menuAddFile.Click += new System.EventHandler(this.menuAddFile_Click);
            // 
            // menuEditName
            // 
            this.menuEditName.Name = "menuEditName";
            this.menuEditName.Size = new System.Drawing.Size(152, 22);
            this.menuEditName.Text = "名前を変更";
            this.menuEditName.Click += new System.EventHandler(this.menuEditName_Click);
            // 
            // menuDel
            // 
            this.menuDel.Name = "menuDel";
            this.menuDel.Size = new System.Drawing.Size(152, 22);
            this.menuDel.Text = "削除";
            this.menuDel.Click += new System.EventHandler(this.menuDel_Click);
            // 
            // menuSort
            // 
            this.menuSort.Name = "menuSort";
            this.menuSort.Size = new System.Drawing.Size(152, 22);
            this.menuSort.Text = "並べ替え";
            this.menuSort.Click += new System.EventHandler(this.menuSort_Click);
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblRemarks);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.lblPassword);
            this.splitContainer1.Panel1.Controls.Add(this.lblUserID);
            this.splitContainer1.Panel1MinSize = 60;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(331, 238);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 20;
            this.splitContainer1.TabStop = false;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(3, 78);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(50, 25);
            this.lblRemarks.TabIndex = 16;
            this.lblRemarks.Text = "備考";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(40, 12);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "タイトル";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(3, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(52, 12);
            this.lblPassword.TabIndex = 13;
            this.lblPassword.Text = "パスワード";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Location = new System.Drawing.Point(3, 31);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(46, 12);
            this.lblUserID.TabIndex = 11;
            this.lblUserID.Text = "ユーザID";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel1MinSize = 77;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtRemarks);
            this.splitContainer2.Size = new System.Drawing.Size(267, 238);
            this.splitContainer2.SplitterDistance = 77;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.txtPassword);
            this.splitContainer3.Panel1.Controls.Add(this.txtTitle);
            this.splitContainer3.Panel1.Controls.Add(this.txtUserID);
            this.splitContainer3.Panel1.Resize += new System.EventHandler(this.splitContainer3_Panel1_Resize);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.btnCopyPassword);
            this.splitContainer3.Panel2.Controls.Add(this.chkDispPass);
            this.splitContainer3.Panel2.Controls.Add(this.btnCopyUserID);
            this.splitContainer3.Panel2MinSize = 130;
            this.splitContainer3.Size = new System.Drawing.Size(267, 77);
            this.splitContainer3.SplitterDistance = 130;
            this.splitContainer3.TabIndex = 0;
            this.splitContainer3.TabStop = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(0, 53);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(113, 19);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(0, 3);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(113, 19);
            this.txtTitle.TabIndex = 18;
            this.txtTitle.TabStop = false;
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(0, 28);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(113, 19);
            this.txtUserID.TabIndex = 1;
            this.txtUserID.TextChanged += new System.EventHandler(this.txtUserID_TextChanged);
            // 
            // btnCopyPassword
            // 
            this.btnCopyPassword.Location = new System.Drawing.Point(3, 53);
            this.btnCopyPassword.Name = "btnCopyPassword";
            this.btnCopyPassword.Size = new System.Drawing.Size(19, 19);
            this.btnCopyPassword.TabIndex = 2;
            this.btnCopyPassword.TabStop = false;
            this.btnCopyPassword.Text = "C";
            this.btnCopyPassword.UseVisualStyleBackColor = true;
            this.btnCopyPassword.Click += new System.EventHandler(this.btnCopyPassword_Click);
            // 
            // chkDispPass
            // 
            this.chkDispPass.AutoSize = true;
            this.chkDispPass.Location = new System.Drawing.Point(28, 55);
            this.chkDispPass.Name = "chkDispPass";
            this.chkDispPass.Size = new System.Drawing.Size(104, 16);
            this.chkDispPass.TabIndex = 15;
            this.chkDispPass.TabStop = false;
            this.chkDispPass.Text = "パスワードを表示";
            this.chkDispPass.UseVisualStyleBackColor = true;
            this.chkDispPass.CheckedChanged += new System.EventHandler(this.chkDispPass_CheckedChanged);
            // 
            // btnCopyUserID
            // 
            this.btnCopyUserID.Location = new System.Drawing.Point(3, 28);
            this.btnCopyUserID.Name = "btnCopyUserID";
            this.btnCopyUserID.Size = new System.Drawing.Size(19, 19);
            this.btnCopyUserID.TabIndex = 1;
            this.btnCopyUserID.TabStop = false;
            this.btnCopyUserID.Text = "C";
            this.btnCopyUserID.UseVisualStyleBackColor = true;
            this.btnCopyUserID.Click += new System.EventHandler(this.btnCopyUserID_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(0, 0);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(267, 157);
            this.txtRemarks.TabIndex = 3;
            this.txtRemarks.UseSystemPasswordChar = true;
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuOption});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(505, 24);
            this.menu.TabIndex = 1;
            this.menu.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSave,
            this.menuSaveAs,
            this.menuExport,
            this.menuExit});
            this.menuFile.Image = global::BRANODEX.Properties.Resources.DirDef;
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(52, 20);
            this.menuFile.Text = "File";
            // 
            // menuOpen
            // 
            this.menuOpen.Image = global::BRANODEX.Properties.Resources.DirOpn;
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Size = new System.Drawing.Size(187, 22);
            this.menuOpen.Text = "Open...      Ctrl+O";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSave
            // 
            this.menuSave.Image = global::BRANODEX.Properties.Resources.DirUpd;
            this.menuSave.Name = "menuSave";
            this.menuSave.Size = new System.Drawing.Size(187, 22);
            this.menuSave.Text = "Save...      Ctrl+S";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Image = global::BRANODEX.Properties.Resources.FileUpd;
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Size = new System.Drawing.Size(187, 22);
            this.menuSaveAs.Text = "SaveAs..   Ctrl+Shift+S";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // menuExport
            // 
            this.menuExport.Name = "menuExport";
            this.menuExport.Size = new System.Drawing.Size(187, 22);
            this.menuExport.Text = "Export.     Ctrl+E";
            this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(187, 22);
            this.menuExit.Text = "Exit.        Alt+F4";
            this.menuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // menuOption
            // 
            this.menuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuChangePass});
            this.menuOption.Image = global::BRANODEX.Properties.Resources.Option;
            this.menuOption.Name = "menuOption";
            this.menuOption.Size = new System.Drawing.Size(66, 20);
            this.menuOption.Text = "Option";
            // 
            // menuChangePass
            // 
            this.menuChangePass.Image = global::BRANODEX.Properties.Resources.Key;
            this.menuChangePass.Name = "menuChangePass";
            this.menuChangePass.Size = new System.Drawing.Size(213, 22);
            this.menuChangePass.Text = "Change Password     Ctrl+P";
            this.menuChangePass.Click += new System.EventHandler(this.menuChangePass_Click);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsMenuOpen,
            this.cmsMenuExit});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(120, 48);
            // 
            // cmsMenuOpen
            // 
            this.cmsMenuOpen.Name = "cmsMenuOpen";
            this.cmsMenuOpen.Size = new System.Drawing.Size(119, 22);
            this.cmsMenuOpen.Text = "PMを表示";
            this.cmsMenuOpen.Click += new System.EventHandler(this.cmsMenuOpen_Click);
            // 
            // cmsMenuExit
            // 
            this.cmsMenuExit.Name = "cmsMenuExit";
            this.cmsMenuExit.Size = new System.Drawing.Size(119, 22);
            this.cmsMenuExit.Text = "終了";
            this.cmsMenuExit.Click += new System.EventHandler(this.cmsMenuExit_Click);
            // 
            // ni
            // 
            this.ni.ContextMenuStrip = this.cms;
            this.ni.Text = "PM";
            this.ni.Visible = true;
            this.ni.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ni_MouseClick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 266);
            this.Controls.Add(this.spcMain);
            this.Controls.Add(this.menu);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            this.contMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.TreeView treeList;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.CheckBox chkDispPass;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuOption;
        private System.Windows.Forms.ContextMenuStrip contMenu;
        private System.Windows.Forms.ToolStripMenuItem menuAddFile;
        private System.Windows.Forms.ToolStripMenuItem menuDel;
        private System.Windows.Forms.ToolStripMenuItem menuAddDir;
        private System.Windows.Forms.ToolStripMenuItem menuEditName;
        private System.Windows.Forms.Button btnCopyPassword;
        private System.Windows.Forms.Button btnCopyUserID;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.ToolStripMenuItem menuChangePass;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem cmsMenuOpen;
        private System.Windows.Forms.ToolStripMenuItem cmsMenuExit;
        private System.Windows.Forms.NotifyIcon ni;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripMenuItem menuSort;

    }
}
