using DevExpress.XtraGrid;

using DevExpress.XtraGrid.Views.Grid;

namespace Garbebex.WinControls.Data
{
    /// <summary>
    /// 数据控件中的主控件，该控件包含了一个主视图和零个或多个附属视图，以供以表 格形式显示数据。
    /// </summary>
    public class ExGridControl : GridControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExGridControl()
        {
        }
    }
}
