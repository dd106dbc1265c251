/*
 * Standard WinForms group box subclass; its empty constructor changes nothing.
 */
using System.Windows.Forms;

namespace Garbebex.WinControls.Common
{
    public class ExGroupBox : GroupBox
    {
        public ExGroupBox()
        {
        }
    }
}
