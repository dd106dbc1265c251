using DevExpress.XtraTreeList;

namespace Garbebex.WinControls.Data
{
    /// <summary>
    /// 树形列表
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(TreeList))]
    public class ExTreeList : TreeList
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExTreeList()
        {
        }
    }
}
