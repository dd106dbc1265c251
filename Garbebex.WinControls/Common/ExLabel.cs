/*
 * Standard WinForms label subclass; its empty constructor keeps base label behavior.
 */
using System.Windows.Forms;

namespace Garbebex.WinControls.Common
{
    public class ExLabel : Label
    {
        public ExLabel()
        {
        }
    }
}
