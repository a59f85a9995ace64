/*
 * A tree node that carries three extra strings for a stored entry: user ID, password and remarks.
 * Each entry's data therefore lives on the node itself and moves with it in the tree.
 */
using System.Windows.Forms;

namespace BRANODEX.ctrl
{
    /// <summary>
    /// ユーザID・パスワード・備考を持つツリーノード
    /// </summary>
    public class CustomTreeNode : TreeNode
    {
        #region filed
        /// <summary>
        /// All three start as empty strings rather than null, so a new entry reads back as blank
        /// fields.
        /// </summary>
        private string _UserID = string.Empty;
        private string _Password = string.Empty;
        private string _Remarks = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        #endregion
    }
}
