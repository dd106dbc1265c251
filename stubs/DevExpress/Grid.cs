// Stands in for DevExpress.XtraGrid (GridControl, GridLevelNode, GridColumn) and the event argument, option and enum
// types of DevExpress.XtraGrid.Views.Base / .Grid (not served), written from the program's callers.
// GridControl hosts its MainView's grid; when LevelTree holds a node, the node's LevelTemplate view shows the focused
// master row's detail rows in a second grid below. Its PreviewKeyDown is raised for keys pressed in either grid.
// Designer-only settings are plain properties that do nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        BaseView focusedView;

        /// <summary>A BindingSource (or any IBindingList) whose rows the MainView shows.</summary>
        public object DataSource { get; set; }
        public BaseView MainView { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();

        /// <summary>The view whose grid last had the focus (the MainView at first).</summary>
        public BaseView FocusedView
        {
            get { return focusedView ?? MainView; }
            set { focusedView = value; }
        }

        public void BeginInit() { }

        /// <summary>
        /// Binds the data only here, so setting DataSource after EndInit changes nothing in this
        /// stub, whereas a DevExpress GridControl rebinds whenever DataSource is set. A source that
        /// is not an IList, such as a DataTable, reaches SetList as null.
        /// </summary>
        public void EndInit()
        {
            ((GridView)MainView).SetList(DataSource as IList);
        }

        internal void RaisePreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Controls.Count > 0) return;
            var view = (GridView)MainView;
            // Only the first level node with a GridView template is used. DevExpress instead opens
            // detail views inside the expanded master row and can offer several levels as tabs.
            var node = LevelTree.Nodes.FirstOrDefault(n => n.LevelTemplate is GridView);
            if (node == null)
            {
                Controls.Add(view.CreateGrid());
                return;
            }

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(view.CreateGrid());
            split.Panel2.Controls.Add(((GridView)node.LevelTemplate).CreateGrid());
            Controls.Add(split);
            // The screens hook the master-row events after binding their data, so the detail rows are fetched again.
            view.RefreshDetail();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        bool allowEdit = true;
        internal Action Changed;

        /// <summary>False makes the column read-only in the grid at once; SetRowCellValue still writes it.</summary>
        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; if (Changed != null) Changed(); }
        }
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }

        /// <summary>A property name or path (Context.CalendarPeriodAspect), or "Unbound".</summary>
        public string FieldName { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        /// <summary>Values come from the view's CustomUnboundColumnData.</summary>
        internal bool IsUnbound
        {
            // A FieldName of "Unbound" also counts as unbound here, even while UnboundType is
            // Bound; DevExpress decides this by UnboundType alone.
            get { return UnboundType != UnboundColumnType.Bound || FieldName == "Unbound"; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        /// <summary>The column with that FieldName, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        /// <summary>
        /// Has no RowHandle, unlike the DevExpress RowObjectEventArgs, so handlers receive only the
        /// row object.
        /// </summary>
        public RowObjectEventArgs(object row) { Row = row; }
        public object Row { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, object row) { Column = column; Row = row; }
        public GridColumn Column { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Bottom }

    public enum DrawFocusRectStyle { CellFocus, RowFocus }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsClipboard
    {
        public PasteMode PasteMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowIndicator { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool ShowDetailTabs { get; set; }
    }

    public delegate void ClipboardRowPastingEventHandler(object sender, ClipboardRowPastingEventArgs e);

    public class ClipboardRowPastingEventArgs : EventArgs
    {
        public ClipboardRowPastingEventArgs(Dictionary<GridColumn, object> values) { Values = values; }

        /// <summary>A Dictionary&lt;GridColumn, object&gt; of the pasted line's texts; handlers may change them.</summary>
        public IDictionary Values { get; private set; }
    }

    public class MasterRowEventArgs : EventArgs
    {
        public MasterRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public class MasterRowGetRelationCountEventArgs : MasterRowEventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle) : base(rowHandle) { }
        public int RelationCount { get; set; }
    }

    public class MasterRowEmptyEventArgs : MasterRowEventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle) : base(rowHandle) { }
        public bool IsEmpty { get; set; }
    }

    public class MasterRowGetRelationNameEventArgs : MasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle) : base(rowHandle) { }
        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class MasterRowGetChildListEventArgs : MasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle) : base(rowHandle) { }
        public IList ChildList { get; set; }
    }
}
