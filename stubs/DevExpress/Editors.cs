// Stands in for the DevExpress WinForms editors (not served), written from the program's callers:
// DevExpress.XtraEditors (XtraForm, LookUpEdit), DevExpress.XtraEditors.Controls and .Repository (the grid's cell
// editors), DevExpress.Utils.DefaultBoolean, DevExpress.Data (row-deleted event, unbound type),
// DevExpress.Export.PasteMode, DevExpress.XtraTreeList.TreeList and DevExpress.XtraVerticalGrid.PropertyGridControl.
// Designer-only settings are plain properties that do nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.Export
{
    public enum PasteMode { Default, Append }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, String }

    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);

    public class RowDeletedEventArgs : EventArgs
    {
        public RowDeletedEventArgs(object row) { Row = row; }
        public object Row { get; private set; }
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>A plain control for ExTreeList to derive from.</summary>
    public class TreeList : Control { }
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>A plain control for ExPropertyGridControl to derive from.</summary>
    public class PropertyGridControl : Control { }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    /// <summary>The editor a lookup's EditValueChanged is raised with; a handler may change EditValue (null refuses the choice).</summary>
    public class LookUpEdit
    {
        public object EditValue { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }

    /// <summary>A popup column; the grid's lookups list DisplayMember alone.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>A cell editor's settings, shared by the grid columns that name it in ColumnEdit.</summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Free text with suggestions from Items.</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        public DefaultBoolean AllowNullInput { get; set; }
        public List<object> Items { get; } = new List<object>();
    }

    /// <summary>
    /// Offers the rows of DataSource, shows DisplayMember (or the text CustomDisplayText gives) and stores ValueMember.
    /// </summary>
    public abstract class RepositoryItemLookUpEditBase : RepositoryItem
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public event EventHandler EditValueChanged;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal IEnumerable<object> Rows
        {
            get { return DataSource is IEnumerable ? ((IEnumerable)DataSource).Cast<object>() : Enumerable.Empty<object>(); }
        }

        internal object ValueOf(object row)
        {
            return row.GetType().GetProperty(ValueMember).GetValue(row, null);
        }

        internal virtual object DisplayOf(object row)
        {
            return row.GetType().GetProperty(DisplayMember).GetValue(row, null);
        }

        internal string GetDisplayText(object value)
        {
            object row = value == null ? null : Rows.FirstOrDefault(r => Equals(ValueOf(r), value));
            var e = new CustomDisplayTextEventArgs(value, row == null ? NullText ?? "" : Convert.ToString(DisplayOf(row)));
            if (CustomDisplayText != null) CustomDisplayText(this, e);
            return e.DisplayText;
        }

        /// <summary>The ValueMember of the row whose text is <paramref name="text"/>.</summary>
        internal bool TryFindValue(string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text)) return true;
            foreach (object row in Rows)
            {
                object v = ValueOf(row);
                if (GetDisplayText(v) == text) { value = v; return true; }
            }
            return false;
        }

        /// <summary>Raises EditValueChanged with a LookUpEdit holding the choice; returns the value the handlers left.</summary>
        internal object RaiseEditValueChanged(object value)
        {
            if (EditValueChanged == null) return value;
            var edit = new LookUpEdit { EditValue = value };
            EditValueChanged(edit, EventArgs.Empty);
            return edit.EditValue;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public BestFitMode BestFitMode { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowLines { get; set; }
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
    }

    /// <summary>A lookup whose rows are described by PopupView; a DisplayMember naming an unbound column of it takes that column's values.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public GridView PopupView { get; set; }

        internal override object DisplayOf(object row)
        {
            var column = PopupView == null ? null : PopupView.Columns[DisplayMember];
            return column != null ? PopupView.GetValue(row, column) : base.DisplayOf(row);
        }
    }
}
