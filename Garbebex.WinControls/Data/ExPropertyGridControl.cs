/*
 * DevExpress property grid subclass whose empty constructor leaves every base setting unchanged.
 */
using DevExpress.XtraVerticalGrid;

namespace Garbebex.WinControls.Data
{
    public class ExPropertyGridControl : PropertyGridControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExPropertyGridControl()
        {
        }
    }
}
