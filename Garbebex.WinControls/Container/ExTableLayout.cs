/*
 * Empty TableLayoutPanel subclass that inherits all layout behavior unchanged.
 */
using System.Windows.Forms;

namespace Garbebex.WinControls.Container
{
    public class ExTableLayout : TableLayoutPanel
    {
    }
}
