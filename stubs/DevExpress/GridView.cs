// Stands in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms grid view, not served), written from
// the program's callers. A virtual-mode DataGridView shows the view's rows (the GridControl's DataSource, or for a
// detail view the child list of the focused master row) in the Visible columns ordered by VisibleIndex, headed by
// Caption or FieldName; lookup columns show their editor's text and store its ValueMember; with AllowAddRows and
// NewItemRowPosition.Bottom an empty new-item row at the bottom adds a row when typed into. Every edit goes through
// the public members below, so the screens' tests drive the view as a user does:
//   FocusedRowHandle = h    moves the focus to row h and selects it alone, as a click on it does: an edited row left
//                           (in this view or its detail view) raises RowUpdated, then FocusedRowChanged; a master view
//                           then shows (or, when h was focused already, shows afresh) row h's detail rows in its
//                           detail view.
//   SetRowCellValue(h,c,v)  sets a cell as the user choosing or typing v: a lookup editor's EditValueChanged (whose
//                           handler may change the LookUpEdit's EditValue), CellValueChanging, the write through the
//                           FieldName path (resolved after CellValueChanging), CellValueChanged; RowUpdated follows
//                           when the row is left. Columns with AllowEdit = false are written too, as in DevExpress.
//   AddNewRow()             as typing into the new-item row: adds a row through the list's AddNew() and focuses it.
//   UpdateCurrentRow()      ends the row's edit as leaving the grid does (RowUpdated with the edited row).
//   DeleteSelectedRows()    removes the selected rows from the list, raising RowDeleted with each.
//   PasteFromClipboard()    Ctrl+V: in Append mode, each tab-separated line raises ClipboardRowPasting and is added as
//                           a new row (a lookup column's text becomes its ValueMember), then committed (RowUpdated).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        IList list;
        object edited;
        int focused = GridControl.InvalidRowHandle;
        List<int> selection = new List<int>();
        Grid grid;
        bool syncing, pushing, refreshPending;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public string ChildGridLevelName { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowObjectEventHandler RowUpdated;
        public event RowDeletedEventHandler RowDeleted;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event ClipboardRowPastingEventHandler ClipboardRowPasting;
        public event EventHandler<MasterRowGetRelationCountEventArgs> MasterRowGetRelationCount;
        public event EventHandler<MasterRowEmptyEventArgs> MasterRowEmpty;
        public event EventHandler<MasterRowGetRelationNameEventArgs> MasterRowGetRelationName;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;

        int RowCount
        {
            get { return list == null ? 0 : list.Count; }
        }

        bool HasNewItemRow
        {
            get { return list is IBindingList && OptionsBehavior.AllowAddRows != DefaultBoolean.False && OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom; }
        }

        List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        /// <summary>The focused row's index in the list, GridControl.NewItemRowHandle on the new-item row, else GridControl.InvalidRowHandle.</summary>
        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                foreach (var node in DetailNodes) ((GridView)node.LevelTemplate).UpdateCurrentRow();
                if (value != focused)
                {
                    UpdateCurrentRow();
                    focused = value;
                    selection = GetRow(value) != null ? new List<int> { value } : new List<int>();
                    MoveGridTo(value);
                    if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(value));
                }

                RefreshDetail();
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? list[rowHandle] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetValue(GetRow(rowHandle), column);
        }

        internal object GetValue(object row, GridColumn column)
        {
            if (row == null) return null;
            if (column.IsUnbound)
            {
                var e = new CustomColumnDataEventArgs(column, row);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
                return e.Value;
            }

            foreach (string name in column.FieldName.Split('.'))
            {
                if (row == null) return null;
                row = row.GetType().GetProperty(name).GetValue(row, null);
            }

            return row;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column.IsUnbound) return;
            var lookup = column.ColumnEdit as RepositoryItemLookUpEditBase;
            if (lookup != null) value = lookup.RaiseEditValueChanged(value);
            string[] path = column.FieldName.Split('.');
            Type type = row.GetType();
            foreach (string name in path) type = type.GetProperty(name).PropertyType;
            if (!TryConvert(value, type, out value)) return;

            if (edited != null && edited != row) UpdateCurrentRow();
            edited = row;
            var e = new CellValueChangedEventArgs(rowHandle, column, value);
            if (CellValueChanging != null) CellValueChanging(this, e);
            object target = row;
            for (int i = 0; i < path.Length - 1 && target != null; i++) target = target.GetType().GetProperty(path[i]).GetValue(target, null);
            if (target == null) return;
            target.GetType().GetProperty(path[path.Length - 1]).SetValue(target, value, null);
            if (CellValueChanged != null) CellValueChanged(this, e);
            if (grid != null) grid.Invalidate();
        }

        bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value)) return true;
            if (value is string && ((string)value).Length == 0 && target != typeof(string))
            {
                result = null;
                return true;
            }

            try
            {
                result = Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                return true;
            }
            // A typed value that does not convert goes on to the grid's DataError; a pasted one is left out.
            catch (Exception ex) when (!pushing && (ex is FormatException || ex is InvalidCastException || ex is OverflowException))
            {
                return false;
            }
        }

        public void AddNewRow()
        {
            object row = ((IBindingList)list).AddNew();
            // The new row is committed in the list itself: Mono's BindingSource does not pass EndNew on.
            var source = list as BindingSource;
            IList inner = source != null ? source.List : list;
            var addNew = inner as ICancelAddNew;
            if (addNew != null) addNew.EndNew(inner.IndexOf(row));
            FocusedRowHandle = list.IndexOf(row);
        }

        public void UpdateCurrentRow()
        {
            object row = edited;
            if (row == null) return;
            edited = null;
            if (RowUpdated != null) RowUpdated(this, new RowObjectEventArgs(row));
        }

        public void DeleteSelectedRows()
        {
            foreach (int rowHandle in selection.Where(h => GetRow(h) != null).OrderByDescending(h => h).ToList())
            {
                object row = list[rowHandle];
                if (row == edited) edited = null;
                list.RemoveAt(rowHandle);
                if (RowDeleted != null) RowDeleted(this, new RowDeletedEventArgs(row));
            }

            selection = GetRow(focused) != null ? new List<int> { focused } : new List<int>();
        }

        public void PasteFromClipboard()
        {
            if (OptionsClipboard.PasteMode != PasteMode.Append) return;
            var columns = VisibleColumns;
            foreach (string line in (Clipboard.GetText() ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] texts = line.Split('\t');
                var values = new Dictionary<GridColumn, object>();
                for (int i = 0; i < texts.Length && i < columns.Count; i++) values[columns[i]] = texts[i];
                if (ClipboardRowPasting != null) ClipboardRowPasting(this, new ClipboardRowPastingEventArgs(values));
                AddNewRow();
                foreach (var pair in values)
                {
                    object value = pair.Value, found;
                    var lookup = pair.Key.ColumnEdit as RepositoryItemLookUpEditBase;
                    if (lookup != null && value is string && lookup.TryFindValue((string)value, out found)) value = found;
                    SetRowCellValue(FocusedRowHandle, pair.Key, value);
                }

                UpdateCurrentRow();
            }
        }

        /// <summary>Shows <paramref name="newList"/> (the GridControl's DataSource, or a master row's child list).</summary>
        internal void SetList(IList newList)
        {
            UpdateCurrentRow();
            var old = list as IBindingList;
            if (old != null) old.ListChanged -= OnListChanged;
            list = newList;
            var bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (edited != null && (list == null || !list.Contains(edited))) edited = null;
            RefreshGrid();
            int count = RowCount, target = focused;
            if (e.ListChangedType == ListChangedType.Reset || focused == GridControl.InvalidRowHandle) target = count > 0 ? 0 : GridControl.InvalidRowHandle;
            else if (focused >= count) target = count > 0 ? count - 1 : GridControl.InvalidRowHandle;
            if (target != focused) FocusedRowHandle = target;
            else if (e.ListChangedType != ListChangedType.ItemChanged) RefreshDetail();
        }

        /// <summary>For the GridControl's MainView, the level nodes whose template view shows the focused row's detail rows.</summary>
        IEnumerable<GridLevelNode> DetailNodes
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl.LevelTree.Nodes.Where(n => n.LevelTemplate is GridView) : Enumerable.Empty<GridLevelNode>(); }
        }

        internal void RefreshDetail()
        {
            foreach (var node in DetailNodes) ((GridView)node.LevelTemplate).SetList(GetChildList(focused, node.RelationName));
        }

        IList GetChildList(int rowHandle, string relationName)
        {
            if (GetRow(rowHandle) == null) return null;
            var count = new MasterRowGetRelationCountEventArgs(rowHandle);
            if (MasterRowGetRelationCount != null) MasterRowGetRelationCount(this, count);
            for (int i = 0; i < count.RelationCount; i++)
            {
                var empty = new MasterRowEmptyEventArgs(rowHandle);
                if (MasterRowEmpty != null) MasterRowEmpty(this, empty);
                if (empty.IsEmpty) continue;
                var name = new MasterRowGetRelationNameEventArgs(rowHandle);
                if (MasterRowGetRelationName != null) MasterRowGetRelationName(this, name);
                if (name.RelationName != relationName) continue;
                var child = new MasterRowGetChildListEventArgs(rowHandle);
                if (MasterRowGetChildList != null) MasterRowGetChildList(this, child);
                return child.ChildList;
            }

            return null;
        }

        internal DataGridView CreateGrid()
        {
            grid = new Grid
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = OptionsSelection.MultiSelect,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect,
                // Its own context: Mono ends the edit in progress when a context is first made for the form.
                BindingContext = new BindingContext(),
            };
            foreach (var column in VisibleColumns)
            {
                DataGridViewColumn gridColumn = new DataGridViewTextBoxColumn();
                var lookup = column.ColumnEdit as RepositoryItemLookUpEditBase;
                var combo = column.ColumnEdit as RepositoryItemComboBox;
                if (lookup != null || combo != null)
                {
                    var box = new DataGridViewComboBoxColumn();
                    box.Items.Add("");
                    box.Items.AddRange(lookup != null ? lookup.Rows.Select(r => (object)lookup.GetDisplayText(lookup.ValueOf(r))).ToArray() : combo.Items.ToArray());
                    gridColumn = box;
                }

                gridColumn.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                gridColumn.Tag = column;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (column.Width > 0) gridColumn.Width = column.Width;
                column.OptionsColumn.Changed = () => gridColumn.ReadOnly = column.IsUnbound || !column.OptionsColumn.AllowEdit;
                column.OptionsColumn.Changed();
                grid.Columns.Add(gridColumn);
            }

            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.SelectionChanged += (s, e) => selection = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Where(r => r < RowCount).Distinct().ToList();
            grid.DataError += (s, e) =>
            {
                // As DevExpress: the refused value's message, and the editor stays open for correction (Esc reverts).
                e.ThrowException = false;
                if (e.Exception != null) MessageBox.Show(grid, (e.Exception.InnerException ?? e.Exception).Message);
            };
            grid.EditingControlShowing += (s, e) =>
            {
                // As a DevExpress lookup: the drop-down list is as wide as its widest item.
                var box = e.Control as ComboBox;
                if (box != null) box.DropDownWidth = Math.Max(box.Width, box.Items.Cast<object>().Max(i => TextRenderer.MeasureText(box.GetItemText(i), box.Font).Width) + SystemInformation.VerticalScrollBarWidth);
            };
            grid.Enter += (s, e) => GridControl.FocusedView = this;
            grid.Leave += (s, e) =>
            {
                grid.EndEdit();
                UpdateCurrentRow();
            };
            grid.PreviewKeyDown += (s, e) => GridControl.RaisePreviewKeyDown(e);
            grid.Paste = () =>
            {
                if (OptionsClipboard.PasteMode != PasteMode.Append) return false;
                PasteFromClipboard();
                return true;
            };
            RefreshGrid();
            MoveGridTo(focused);
            return grid;
        }

        void RefreshGrid()
        {
            if (grid == null) return;
            if (pushing)
            {
                refreshPending = true;
                return;
            }

            int count = RowCount + (HasNewItemRow ? 1 : 0);
            if (grid.RowCount != count) grid.RowCount = count;
            grid.Invalidate();
        }

        void MoveGridTo(int rowHandle)
        {
            int row = rowHandle == GridControl.NewItemRowHandle ? RowCount : rowHandle;
            if (grid == null || syncing || row < 0 || row >= grid.RowCount || grid.ColumnCount == 0) return;
            if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == row) return;
            syncing = true;
            try
            {
                grid.CurrentCell = grid[grid.CurrentCell == null ? 0 : grid.CurrentCell.ColumnIndex, row];
            }
            finally
            {
                syncing = false;
            }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || grid.CurrentCell == null) return;
            int rowHandle = grid.CurrentCell.RowIndex < RowCount ? grid.CurrentCell.RowIndex : GridControl.NewItemRowHandle;
            if (rowHandle == focused) return;
            syncing = true;
            try
            {
                FocusedRowHandle = rowHandle;
            }
            finally
            {
                syncing = false;
            }
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = DisplayText(e.RowIndex, (GridColumn)grid.Columns[e.ColumnIndex].Tag);
        }

        string DisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            var lookup = column.ColumnEdit as RepositoryItemLookUpEditBase;
            return lookup != null ? lookup.GetDisplayText(value) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
            object value = e.Value is DBNull ? null : e.Value;
            if ((value as string ?? "") == DisplayText(e.RowIndex, column)) return;
            var lookup = column.ColumnEdit as RepositoryItemLookUpEditBase;
            if (lookup != null && !lookup.TryFindValue(value as string, out value)) return;
            pushing = true;
            try
            {
                int rowHandle = e.RowIndex;
                if (rowHandle >= RowCount)
                {
                    AddNewRow();
                    rowHandle = FocusedRowHandle;
                }

                SetRowCellValue(rowHandle, column, value);
            }
            finally
            {
                pushing = false;
                if (refreshPending)
                {
                    refreshPending = false;
                    grid.BeginInvoke((Action)RefreshGrid);
                }
            }
        }

        /// <summary>Takes Ctrl+V (outside a cell editor) before the grid starts editing with it.</summary>
        class Grid : DataGridView
        {
            internal Func<bool> Paste;

            /// <summary>Esc ends the edit; Mono then leaves the focus nowhere and the keys typed next would be lost.</summary>
            protected override bool ProcessDialogKey(Keys keyData)
            {
                bool processed = base.ProcessDialogKey(keyData);
                if (keyData == Keys.Escape && !Focused) Focus();
                return processed;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                return (keyData == (Keys.Control | Keys.V) && !IsCurrentCellInEditMode && Paste()) || base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
