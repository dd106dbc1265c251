using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Garbebex.WinControls.Data
{
    /// <summary>
    /// 扩展表格
    /// </summary>
    public class ExGridView : GridView
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExGridView()
        {
        }
    }
}
