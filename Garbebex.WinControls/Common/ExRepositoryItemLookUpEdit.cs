/*
 * Lookup editor repository item whose constructor presets display options, so each instance starts
 * with the same popup look.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Garbebex.WinControls.Common
{
    public class ExRepositoryItemLookUpEdit:RepositoryItemLookUpEdit
    {
        public ExRepositoryItemLookUpEdit()
        {
            base.AutoHeight = false;
            base.BestFitMode = BestFitMode.BestFitResizePopup;
            // Null values show as blank text.
            base.NullText = "";
            base.ShowFooter = false;
            base.ShowHeader = false;
            base.ShowLines = true;
        }
    }
}
