namespace LanvoZo.Forms
{
    partial class frmFacts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
                dbContext.Dispose();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridDimensions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDimension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupGridDimension = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPrefixVariableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNameVariableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQNameVariableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupGridMember = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.colSequenceDimension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exGridControl1 = new Garbebex.WinControls.Data.ExGridControl();
            this.factsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridFacts = new Garbebex.WinControls.Data.ExGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportingEntityAspect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalendarPeriodAspect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConceptAspect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupGridConcept = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPrefixFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNameFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQNameFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFactValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRounding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnSave = new Garbebex.WinControls.Common.ExButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridDimensions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridDimension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridMember)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.factsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridConcept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDimensions
            // 
            this.gridDimensions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDimension,
            this.colMember,
            this.colSequenceDimension});
            this.gridDimensions.GridControl = this.exGridControl1;
            this.gridDimensions.Name = "gridDimensions";
            this.gridDimensions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridDimensions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridDimensions.OptionsSelection.MultiSelect = true;
            this.gridDimensions.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridDimensions.OptionsView.ShowDetailButtons = false;
            this.gridDimensions.OptionsView.ShowGroupPanel = false;
            this.gridDimensions.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridDimensions_RowDeleted);
            this.gridDimensions.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridDimensions_RowUpdated);
            this.gridDimensions.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridConcept_CustomUnboundColumnData);
            // 
            // colDimension
            // 
            this.colDimension.Caption = "Dimension";
            this.colDimension.ColumnEdit = this.lookupGridDimension;
            this.colDimension.FieldName = "DimensionTerm";
            this.colDimension.Name = "colDimension";
            this.colDimension.Visible = true;
            this.colDimension.VisibleIndex = 0;
            // 
            // lookupGridDimension
            // 
            this.lookupGridDimension.AutoHeight = false;
            this.lookupGridDimension.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupGridDimension.Name = "lookupGridDimension";
            this.lookupGridDimension.NullText = "";
            this.lookupGridDimension.PopupView = this.repositoryItemGridLookUpEdit1View;
            this.lookupGridDimension.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.lookupGridConcept_CustomDisplayText);
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPrefixVariableName,
            this.colNameVariableName,
            this.colQNameVariableName});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowDetailButtons = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // colPrefixVariableName
            // 
            this.colPrefixVariableName.Caption = "Prefix";
            this.colPrefixVariableName.FieldName = "Prefix";
            this.colPrefixVariableName.Name = "colPrefixVariableName";
            this.colPrefixVariableName.Visible = true;
            this.colPrefixVariableName.VisibleIndex = 0;
            this.colPrefixVariableName.Width = 50;
            // 
            // colNameVariableName
            // 
            this.colNameVariableName.Caption = "Name";
            this.colNameVariableName.FieldName = "Name";
            this.colNameVariableName.Name = "colNameVariableName";
            this.colNameVariableName.Visible = true;
            this.colNameVariableName.VisibleIndex = 1;
            this.colNameVariableName.Width = 334;
            // 
            // colQNameVariableName
            // 
            this.colQNameVariableName.Caption = "QName";
            this.colQNameVariableName.FieldName = "Unbound";
            this.colQNameVariableName.Name = "colQNameVariableName";
            this.colQNameVariableName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colQNameVariableName.Width = 150;
            // 
            // colMember
            // 
            this.colMember.Caption = "Member";
            this.colMember.ColumnEdit = this.lookupGridMember;
            this.colMember.FieldName = "MemberTerm";
            this.colMember.Name = "colMember";
            this.colMember.Visible = true;
            this.colMember.VisibleIndex = 1;
            // 
            // lookupGridMember
            // 
            this.lookupGridMember.AutoHeight = false;
            this.lookupGridMember.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupGridMember.Name = "lookupGridMember";
            this.lookupGridMember.NullText = "";
            this.lookupGridMember.PopupView = this.repositoryItemGridLookUpEdit1View;
            this.lookupGridMember.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.lookupGridConcept_CustomDisplayText);
            // 
            // colSequenceDimension
            // 
            this.colSequenceDimension.Caption = "Sequence";
            this.colSequenceDimension.FieldName = "Sequence";
            this.colSequenceDimension.Name = "colSequenceDimension";
            this.colSequenceDimension.Visible = true;
            this.colSequenceDimension.VisibleIndex = 2;
            // 
            // exGridControl1
            // 
            this.exGridControl1.AccessibleDescription = " ";
            this.exGridControl1.DataSource = this.factsBindingSource;
            this.exGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridDimensions;
            gridLevelNode1.RelationName = "FactDimensions";
            this.exGridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.exGridControl1.Location = new System.Drawing.Point(0, 0);
            this.exGridControl1.MainView = this.gridFacts;
            this.exGridControl1.Name = "exGridControl1";
            this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupGridConcept,
            this.lookupGridDimension,
            this.lookupGridMember});
            this.exGridControl1.Size = new System.Drawing.Size(800, 450);
            this.exGridControl1.TabIndex = 3;
            this.exGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridFacts,
            this.gridDimensions});
            this.exGridControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
            // 
            // factsBindingSource
            // 
            this.factsBindingSource.DataSource = typeof(Garbebex.Data.Fact);
            this.factsBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.factsBindingSource_AddingNew);
            // 
            // gridFacts
            // 
            this.gridFacts.ChildGridLevelName = "FactDimensions";
            this.gridFacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colReportingEntityAspect,
            this.colCalendarPeriodAspect,
            this.colConceptAspect,
            this.colFactValue,
            this.colUnits,
            this.colRounding,
            this.colSequence});
            this.gridFacts.GridControl = this.exGridControl1;
            this.gridFacts.Name = "gridFacts";
            this.gridFacts.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridFacts.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridFacts.OptionsClipboard.PasteMode = DevExpress.Export.PasteMode.Append;
            this.gridFacts.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridFacts.OptionsDetail.ShowDetailTabs = false;
            this.gridFacts.OptionsSelection.MultiSelect = true;
            this.gridFacts.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridFacts.ClipboardRowPasting += new DevExpress.XtraGrid.Views.Grid.ClipboardRowPastingEventHandler(this.gridFacts_ClipboardRowPasting);
            this.gridFacts.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gridFacts_MasterRowGetChildList);
            this.gridFacts.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridFacts_CellValueChanged);
            this.gridFacts.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridFacts_CellValueChanging);
            this.gridFacts.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridFacts_RowDeleted);
            this.gridFacts.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridFacts_RowUpdated);
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colReportingEntityAspect
            // 
            this.colReportingEntityAspect.Caption = "Reporting Entity Aspect (ID | Scheme)";
            this.colReportingEntityAspect.FieldName = "Context.ReportingEntityAspect";
            this.colReportingEntityAspect.Name = "colReportingEntityAspect";
            this.colReportingEntityAspect.Visible = true;
            this.colReportingEntityAspect.VisibleIndex = 0;
            this.colReportingEntityAspect.Width = 250;
            // 
            // colCalendarPeriodAspect
            // 
            this.colCalendarPeriodAspect.Caption = "Calendar Period Aspect";
            this.colCalendarPeriodAspect.FieldName = "Context.CalendarPeriodAspect";
            this.colCalendarPeriodAspect.Name = "colCalendarPeriodAspect";
            this.colCalendarPeriodAspect.Visible = true;
            this.colCalendarPeriodAspect.VisibleIndex = 1;
            this.colCalendarPeriodAspect.Width = 86;
            // 
            // colConceptAspect
            // 
            this.colConceptAspect.Caption = "Concept Aspect";
            this.colConceptAspect.ColumnEdit = this.lookupGridConcept;
            this.colConceptAspect.FieldName = "Concept";
            this.colConceptAspect.Name = "colConceptAspect";
            this.colConceptAspect.Visible = true;
            this.colConceptAspect.VisibleIndex = 2;
            this.colConceptAspect.Width = 86;
            // 
            // lookupGridConcept
            // 
            this.lookupGridConcept.AutoHeight = false;
            this.lookupGridConcept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupGridConcept.Name = "lookupGridConcept";
            this.lookupGridConcept.NullText = "";
            this.lookupGridConcept.PopupView = this.gridView2;
            this.lookupGridConcept.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.lookupGridConcept_CustomDisplayText);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPrefixFrom,
            this.colNameFrom,
            this.colQNameFrom});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridConcept_CustomUnboundColumnData);
            // 
            // colPrefixFrom
            // 
            this.colPrefixFrom.Caption = "Prefix";
            this.colPrefixFrom.FieldName = "Prefix";
            this.colPrefixFrom.Name = "colPrefixFrom";
            // 
            // colNameFrom
            // 
            this.colNameFrom.Caption = "Name";
            this.colNameFrom.FieldName = "Name";
            this.colNameFrom.Name = "colNameFrom";
            // 
            // colQNameFrom
            // 
            this.colQNameFrom.Caption = "QName";
            this.colQNameFrom.FieldName = "Unbound";
            this.colQNameFrom.Name = "colQNameFrom";
            this.colQNameFrom.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colQNameFrom.Visible = true;
            this.colQNameFrom.VisibleIndex = 0;
            // 
            // colFactValue
            // 
            this.colFactValue.Caption = "Fact Value";
            this.colFactValue.FieldName = "FactValue";
            this.colFactValue.Name = "colFactValue";
            this.colFactValue.Visible = true;
            this.colFactValue.VisibleIndex = 3;
            this.colFactValue.Width = 86;
            // 
            // colUnits
            // 
            this.colUnits.Caption = "Units";
            this.colUnits.FieldName = "Unit.UnitString";
            this.colUnits.Name = "colUnits";
            this.colUnits.Visible = true;
            this.colUnits.VisibleIndex = 4;
            this.colUnits.Width = 86;
            // 
            // colRounding
            // 
            this.colRounding.Caption = "Rounding";
            this.colRounding.FieldName = "Rounding";
            this.colRounding.Name = "colRounding";
            this.colRounding.Visible = true;
            this.colRounding.VisibleIndex = 5;
            this.colRounding.Width = 86;
            // 
            // colSequence
            // 
            this.colSequence.FieldName = "Sequence";
            this.colSequence.Name = "colSequence";
            this.colSequence.Visible = true;
            this.colSequence.VisibleIndex = 6;
            this.colSequence.Width = 102;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSave.Location = new System.Drawing.Point(0, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(800, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmFacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.exGridControl1);
            this.Name = "frmFacts";
            this.ShowIcon = false;
            this.Text = "Facts";
            ((System.ComponentModel.ISupportInitialize)(this.gridDimensions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridDimension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridMember)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.factsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupGridConcept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Garbebex.WinControls.Data.ExGridControl exGridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridDimensions;
        private DevExpress.XtraGrid.Columns.GridColumn colDimension;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit lookupGridDimension;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit lookupGridMember;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn colPrefixVariableName;
        private DevExpress.XtraGrid.Columns.GridColumn colNameVariableName;
        private DevExpress.XtraGrid.Columns.GridColumn colQNameVariableName;
        private Garbebex.WinControls.Data.ExGridView gridFacts;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colReportingEntityAspect;
        private DevExpress.XtraGrid.Columns.GridColumn colCalendarPeriodAspect;
        private DevExpress.XtraGrid.Columns.GridColumn colConceptAspect;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit lookupGridConcept;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colPrefixFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colNameFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colQNameFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colSequence;
        private DevExpress.XtraGrid.Columns.GridColumn colFactValue;
        private DevExpress.XtraGrid.Columns.GridColumn colUnits;
        private DevExpress.XtraGrid.Columns.GridColumn colRounding;
        private DevExpress.XtraGrid.Columns.GridColumn colMember;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceDimension;
        private System.Windows.Forms.BindingSource factsBindingSource;
        private Garbebex.WinControls.Common.ExButton btnSave;
    }
}
