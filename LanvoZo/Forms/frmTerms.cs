/*
 * Shows the Terms table in an editable grid and saves changes through one Entity Framework context
 * that the form owns for its whole lifetime. The constructor first probes the database connection,
 * then loads the terms into the context's local cache and binds the grid to it. It also fills the
 * category, data type, balance type and period type lookups and the prefix combo box. Editing a
 * standard label rebuilds the row's Name, and the category decides whether the three type columns
 * can be edited. Every committed row edit and every deletion calls SaveChanges on the shared
 * context.
 */
namespace LanvoZo.Forms
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using Garbebex.Data;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid;
	using Garbebex.WinControls.Form;
	using DevExpress.XtraGrid.Columns;
	using Garbebex.Utilities;
	using System.ComponentModel;
	using System.Data.Entity;
	using System.Collections.Generic;
	using Garbebex.WinControls.Data;
	using DevExpress.Utils;
	using Garbebex.WinControls.Common;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors;

	/// <summary>
	/// Frm terms.
	/// </summary>
	/// <seealso cref="Garbebex.WinControls.Form.ExForm"/>
	public class frmTerms : ExForm
	{
		/// <summary>
		/// The db context.
		/// </summary>
		private SBRMEntities dbContext;

		#region Form Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="frmTerms"/> class.
		/// </summary>
		public frmTerms()
		{
			this.InitializeComponent();


			// The context is created before the connection probe, so Dispose can release it even
			// when loading stops early.
			this.dbContext = new SBRMEntities();

			try
			{
				this.dbContext.Database.Connection.Open();
				this.dbContext.Database.Connection.Close();
			}
			catch (System.Data.Common.DbException)
			{
				// On failure the constructor returns here, leaving the grid unbound and every
				// lookup and the prefix list empty.
				MessageBox.Show("The database file is not available. Try creating database first.");
				return;

			}

			// Binding to Local.ToBindingList rather than a plain list lets the context track grid
			// edits and removals, so the SaveChanges calls in the row handlers persist them.
			this.dbContext.Terms.Load();
			this.termsBindingSource.DataSource = this.dbContext.Terms.Local.ToBindingList();
			this.lookupReportElementCategory.DisplayMember = "Value";
			this.lookupReportElementCategory.ValueMember = "ID";
			// Each lookup gets a list read once here, so rows added to these tables while the form
			// is open do not appear.
			this.lookupReportElementCategory.DataSource = this.dbContext.ReportElementCategories.ToList();
			this.lookupDataType.DisplayMember = "FriendlyDataType";
			this.lookupDataType.ValueMember = "ID";
			this.lookupDataType.DataSource = this.dbContext.DataTypes.ToList();
			this.lookupBalanceType.DisplayMember = "Value";
			this.lookupBalanceType.ValueMember = "ID";
			this.lookupBalanceType.DataSource = this.dbContext.BalanceTypes.ToList();
			this.lookupPeriodType.DisplayMember = "Value";
			this.lookupPeriodType.ValueMember = "ID";
			this.lookupPeriodType.DataSource = this.dbContext.CalendarPeriodTypes.ToList();
			// The query runs at ToArray, one entry per BaseInformations row, and repeated prefixes
			// are added as they come.
			var namespacePrefixes = dbContext.BaseInformations.Select(x => x.NamespacePrefix);
			repositoryItemComboBox1.Items.AddRange(namespacePrefixes.ToArray());

		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{

			GridView view = (GridView)sender;

			
			if (e.Column.FieldName == this.colStandardLabel.FieldName)
			{
				// The Name cell is rebuilt from the label on every label edit, which overwrites
				// any name typed by hand; a cleared label clears the name.
				var camelCase = StringUtility.ConvertToCamelCase(Convert.ToString(e.Value));
				view.SetRowCellValue(e.RowHandle, view.Columns["Name"], camelCase);
			}
			else if (e.Column.FieldName == this.colCategory.FieldName)
			{
				// Convert.ToInt64 turns a null value into 0, so a cleared category is treated like
				// any category other than 6.
				var c = Convert.ToInt64(e.Value);


				// AllowEdit is set on the whole column, not on one row, which is why
				// FocusedRowChanged applies the same rule again each time focus moves.
				if (c != 6L)
				{
					this.colDataType.OptionsColumn.AllowEdit = this.colBalanceType.OptionsColumn.AllowEdit = this.colPeriodType.OptionsColumn.AllowEdit = false;
					// Clearing the three type cells leaves rows outside category 6 without type
					// values. These writes raise CellValueChanged again, but neither branch
					// matches those columns.
					view.SetRowCellValue(e.RowHandle, view.Columns["BalanceType"], null);
					view.SetRowCellValue(e.RowHandle, view.Columns["PeriodType"], null);
					view.SetRowCellValue(e.RowHandle, view.Columns["DataType"], null);
				}
				else
				{
					this.colDataType.OptionsColumn.AllowEdit = this.colBalanceType.OptionsColumn.AllowEdit = this.colPeriodType.OptionsColumn.AllowEdit = true;
				}
			}
		}

		private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
		{
			// SaveChanges writes every pending change in the context, not only the updated row.
			this.dbContext.SaveChanges();
		}

		private void exGridControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			GridControl g = (GridControl)sender;
			GridView view = (GridView)g.FocusedView;
			// With MultiSelect on, Delete removes all selected rows, and each removal raises
			// RowDeleted, which saves.
			if (e.KeyCode == Keys.Delete)
			{
				view.DeleteSelectedRows();
			}
		}

		private void gridView1_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
		{
			this.dbContext.SaveChanges();
		}

		private void gridView1_ClipboardRowPasting(object sender, DevExpress.XtraGrid.Views.Grid.ClipboardRowPastingEventArgs e)
		{

		}



		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			GridView view = (GridView)sender;
			// A row without a category reads as 0 and locks the three type columns.
			var c = Convert.ToInt64(view.GetRowCellValue(e.FocusedRowHandle, this.colCategory));
			if (c != 6L)
			{
				this.colDataType.OptionsColumn.AllowEdit = this.colBalanceType.OptionsColumn.AllowEdit = this.colPeriodType.OptionsColumn.AllowEdit = false;
			}
			else
			{
				this.colDataType.OptionsColumn.AllowEdit = this.colBalanceType.OptionsColumn.AllowEdit = this.colPeriodType.OptionsColumn.AllowEdit = true;
			}
		}

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
			// The context is disposed after the base form's cleanup and only on an explicit
			// dispose, not during finalization.
			if (disposing)
				this.dbContext.Dispose();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.exGridControl1 = new Garbebex.WinControls.Data.ExGridControl();
			this.termsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView1 = new Garbebex.WinControls.Data.ExGridView();
			this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupReportElementCategory = new Garbebex.WinControls.Common.ExRepositoryItemLookUpEdit();
			this.colStandardLabel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrefix = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDataType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupDataType = new Garbebex.WinControls.Common.ExRepositoryItemLookUpEdit();
			this.colBalanceType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupBalanceType = new Garbebex.WinControls.Common.ExRepositoryItemLookUpEdit();
			this.colPeriodType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupPeriodType = new Garbebex.WinControls.Common.ExRepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.termsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupReportElementCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupDataType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupBalanceType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupPeriodType)).BeginInit();
			this.SuspendLayout();
			// 
			// exGridControl1
			// 
			this.exGridControl1.AccessibleDescription = " ";
			this.exGridControl1.DataSource = this.termsBindingSource;
			this.exGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exGridControl1.Location = new System.Drawing.Point(0, 0);
			this.exGridControl1.MainView = this.gridView1;
			this.exGridControl1.Name = "exGridControl1";
			this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupReportElementCategory,
            this.lookupDataType,
            this.lookupBalanceType,
            this.lookupPeriodType,
            this.repositoryItemComboBox1});
			this.exGridControl1.Size = new System.Drawing.Size(800, 450);
			this.exGridControl1.TabIndex = 0;
			this.exGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.exGridControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
			// 
			// termsBindingSource
			// 
			this.termsBindingSource.DataSource = typeof(Garbebex.Data.Term);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colCategory,
            this.colStandardLabel,
            this.colPrefix,
            this.colName,
            this.colDataType,
            this.colBalanceType,
            this.colPeriodType});
			this.gridView1.GridControl = this.exGridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsClipboard.PasteMode = DevExpress.Export.PasteMode.Append;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView1.ClipboardRowPasting += new DevExpress.XtraGrid.Views.Grid.ClipboardRowPastingEventHandler(this.gridView1_ClipboardRowPasting);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			this.gridView1.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridView1_RowDeleted);
			this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView1_RowUpdated);
			// 
			// colID
			// 
			this.colID.FieldName = "ID";
			this.colID.Name = "colID";
			// 
			// colCategory
			// 
			this.colCategory.ColumnEdit = this.lookupReportElementCategory;
			this.colCategory.FieldName = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.Visible = true;
			this.colCategory.VisibleIndex = 0;
			// 
			// lookupReportElementCategory
			// 
			this.lookupReportElementCategory.AutoHeight = false;
			this.lookupReportElementCategory.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
			this.lookupReportElementCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupReportElementCategory.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Category")});
			this.lookupReportElementCategory.Name = "lookupReportElementCategory";
			this.lookupReportElementCategory.NullText = "";
			this.lookupReportElementCategory.ShowFooter = false;
			this.lookupReportElementCategory.ShowHeader = false;
			// 
			// colStandardLabel
			// 
			this.colStandardLabel.FieldName = "StandardLabel";
			this.colStandardLabel.Name = "colStandardLabel";
			this.colStandardLabel.Visible = true;
			this.colStandardLabel.VisibleIndex = 1;
			// 
			// colPrefix
			// 
			this.colPrefix.ColumnEdit = this.repositoryItemComboBox1;
			this.colPrefix.FieldName = "Prefix";
			this.colPrefix.Name = "colPrefix";
			this.colPrefix.Visible = true;
			this.colPrefix.VisibleIndex = 2;
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// colName
			// 
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 3;
			// 
			// colDataType
			// 
			this.colDataType.ColumnEdit = this.lookupDataType;
			this.colDataType.FieldName = "DataType";
			this.colDataType.Name = "colDataType";
			this.colDataType.OptionsColumn.AllowEdit = false;
			this.colDataType.Visible = true;
			this.colDataType.VisibleIndex = 4;
			// 
			// lookupDataType
			// 
			this.lookupDataType.AutoHeight = false;
			this.lookupDataType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
			this.lookupDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupDataType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FriendlyDataType", "FriendlyDataType"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TechnicalDataType", "TechnicalDataType")});
			this.lookupDataType.Name = "lookupDataType";
			this.lookupDataType.NullText = "";
			this.lookupDataType.ShowFooter = false;
			this.lookupDataType.ShowHeader = false;
			// 
			// colBalanceType
			// 
			this.colBalanceType.ColumnEdit = this.lookupBalanceType;
			this.colBalanceType.FieldName = "BalanceType";
			this.colBalanceType.Name = "colBalanceType";
			this.colBalanceType.OptionsColumn.AllowEdit = false;
			this.colBalanceType.Visible = true;
			this.colBalanceType.VisibleIndex = 5;
			// 
			// lookupBalanceType
			// 
			this.lookupBalanceType.AutoHeight = false;
			this.lookupBalanceType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
			this.lookupBalanceType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupBalanceType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Balance Type")});
			this.lookupBalanceType.Name = "lookupBalanceType";
			this.lookupBalanceType.NullText = "";
			this.lookupBalanceType.ShowFooter = false;
			this.lookupBalanceType.ShowHeader = false;
			// 
			// colPeriodType
			// 
			this.colPeriodType.ColumnEdit = this.lookupPeriodType;
			this.colPeriodType.FieldName = "PeriodType";
			this.colPeriodType.Name = "colPeriodType";
			this.colPeriodType.OptionsColumn.AllowEdit = false;
			this.colPeriodType.Visible = true;
			this.colPeriodType.VisibleIndex = 6;
			// 
			// lookupPeriodType
			// 
			this.lookupPeriodType.AutoHeight = false;
			this.lookupPeriodType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
			this.lookupPeriodType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupPeriodType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Period Type")});
			this.lookupPeriodType.Name = "lookupPeriodType";
			this.lookupPeriodType.NullText = "";
			this.lookupPeriodType.ShowFooter = false;
			this.lookupPeriodType.ShowHeader = false;
			// 
			// frmTerms
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.exGridControl1);
			this.Name = "frmTerms";
			this.ShowIcon = false;
			this.Text = "Terms";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.termsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupReportElementCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupDataType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupBalanceType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupPeriodType)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The exGridControl1.
		/// </summary>
		private ExGridControl exGridControl1;

		/// <summary>
		/// The grid view1.
		/// </summary>
		private ExGridView gridView1;

		/// <summary>
		/// The terms binding source.
		/// </summary>
		private BindingSource termsBindingSource;

		/// <summary>
		/// The col id.
		/// </summary>
		private GridColumn colID;

		/// <summary>
		/// The col category.
		/// </summary>
		private GridColumn colCategory;

		/// <summary>
		/// The col standard label.
		/// </summary>
		private GridColumn colStandardLabel;

		/// <summary>
		/// The col prefix.
		/// </summary>
		private GridColumn colPrefix;

		/// <summary>
		/// The col name.
		/// </summary>
		private GridColumn colName;

		/// <summary>
		/// The col data type.
		/// </summary>
		private GridColumn colDataType;

		/// <summary>
		/// The col balance type.
		/// </summary>
		private GridColumn colBalanceType;

		/// <summary>
		/// The col period type.
		/// </summary>
		private GridColumn colPeriodType;

		/// <summary>
		/// The lookup report element category.
		/// </summary>
		private ExRepositoryItemLookUpEdit lookupReportElementCategory;

		/// <summary>
		/// The lookup data type.
		/// </summary>
		private ExRepositoryItemLookUpEdit lookupDataType;

		/// <summary>
		/// The lookup balance type.
		/// </summary>
		private ExRepositoryItemLookUpEdit lookupBalanceType;

		/// <summary>
		/// The lookup period type.
		/// </summary>
		private ExRepositoryItemLookUpEdit lookupPeriodType;

		#endregion
		/// <summary>
		/// Holds the namespace prefixes, which the constructor adds from BaseInformations.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
	}
}
