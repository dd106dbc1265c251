/*
 * MenuStrip subclass with an empty constructor; the attribute reuses MenuStrip's toolbox icon.
 */
using System.Windows.Forms;

namespace Garbebex.WinControls.Menu
{
    [System.Drawing.ToolboxBitmap(typeof(MenuStrip))]
    public class ExMenuStrip : MenuStrip
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExMenuStrip()
        {
        }
    }
}
