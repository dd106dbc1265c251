using DevExpress.XtraEditors;

namespace Garbebex.WinControls.Form
{
    /// <summary>
    /// 窗体
    /// </summary>
    public class ExForm : XtraForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExForm()
        {
        }
    }
}
