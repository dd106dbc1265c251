/*
 * Standard WinForms button subclass whose empty constructor adds no behavior.
 */
using System.Windows.Forms;

namespace Garbebex.WinControls.Common
{
    public class ExButton : Button
    {
        public ExButton()
        {
        }
    }
}
