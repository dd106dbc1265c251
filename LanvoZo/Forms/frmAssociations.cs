/*
 * Edits the Associations table in a grid, with lookup editors that show names for the structure,
 * term, arcrole, label role and polarity IDs stored in each row. The constructor checks that the
 * database can be reached, loads the associations into the context's local cache and binds the
 * grid to that cache, so grid edits change tracked entities directly. Each row update or deletion
 * then saves every pending change in the shared context, and the Delete key removes all selected
 * rows.
 */
namespace LanvoZo.Forms
{
	using System.Data.Entity;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using Garbebex.Data;
	using Garbebex.WinControls.Common;
	using Garbebex.WinControls.Data;
	using Garbebex.WinControls.Form;

	/// <summary>
	/// Associations (presentation, calculation and definition arcs) between a parent and a child term in a structure.
	/// </summary>
	public class frmAssociations : ExForm
	{
		/// <summary>
		/// One context per form, shared by the binding list and every save handler; it lives until
		/// the form is disposed.
		/// </summary>
		private SBRMEntities dbContext;

		public frmAssociations()
		{
			this.InitializeComponent();

			this.dbContext = new SBRMEntities();
			try
			{
				// Opening and closing the connection only checks that the database can be reached;
				// if it cannot, the message is shown and the form stays open with an unbound grid
				// and empty lookups.
				this.dbContext.Database.Connection.Open();
				this.dbContext.Database.Connection.Close();
			}
			catch (System.Data.Common.DbException)
			{
				MessageBox.Show("The database file is not available. Try creating database first.");
				return;
			}

			this.dbContext.Associations.Load();
			// Local.ToBindingList keeps the grid and the context in step: rows added through the
			// new-item row are added to the context, and removed rows are marked deleted.
			this.associationsBindingSource.DataSource = this.dbContext.Associations.Local.ToBindingList();
			this.lookupCategory.DisplayMember = "Value";
			this.lookupCategory.ValueMember = "ID";
			this.lookupCategory.DataSource = this.dbContext.XBRLCategories.ToList();
			this.lookupStructure.DisplayMember = "Identifier";
			this.lookupStructure.ValueMember = "ID";
			this.lookupStructure.DataSource = this.dbContext.Structures.ToList();
			// Terms are shown as prefix:name.
			this.lookupTerm.DisplayMember = "QName";
			this.lookupTerm.ValueMember = "ID";
			// Terms are loaded with ToList before Select, since GetQName runs in memory and cannot
			// be translated into a database query.
			this.lookupTerm.DataSource = this.dbContext.Terms.ToList().Select(x => new { x.ID, QName = x.GetQName() }).ToList();
			this.lookupArcrole.DisplayMember = "Arcrole";
			this.lookupArcrole.ValueMember = "ID";
			this.lookupArcrole.DataSource = this.dbContext.AssociationArcroles.ToList();
			this.lookupRole.DisplayMember = "Name";
			this.lookupRole.ValueMember = "ID";
			this.lookupRole.DataSource = this.dbContext.Roles.ToList();
			this.lookupPolarity.DisplayMember = "Description";
			this.lookupPolarity.ValueMember = "ID";
			this.lookupPolarity.DataSource = this.dbContext.CalculationPolarities.ToList();
		}

		/// <summary>
		/// SaveChanges writes every pending change in the context, not only the edited row.
		/// </summary>
		private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
		{
			this.dbContext.SaveChanges();
		}

		private void exGridControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				((GridView)((GridControl)sender).FocusedView).DeleteSelectedRows();
			}
		}

		private void gridView1_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
		{
			this.dbContext.SaveChanges();
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
			if (disposing)
				this.dbContext.Dispose();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.exGridControl1 = new ExGridControl();
			this.associationsBindingSource = new BindingSource(this.components);
			this.gridView1 = new ExGridView();
			this.colStructureType = new GridColumn();
			this.colStructure = new GridColumn();
			this.colParent = new GridColumn();
			this.colChild = new GridColumn();
			this.colArcrole = new GridColumn();
			this.colPreferredLabelRole = new GridColumn();
			this.colCalculationPolarity = new GridColumn();
			this.colSequence = new GridColumn();
			this.lookupCategory = new ExRepositoryItemLookUpEdit();
			this.lookupStructure = new ExRepositoryItemLookUpEdit();
			this.lookupTerm = new ExRepositoryItemLookUpEdit();
			this.lookupArcrole = new ExRepositoryItemLookUpEdit();
			this.lookupRole = new ExRepositoryItemLookUpEdit();
			this.lookupPolarity = new ExRepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.associationsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupStructure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupArcrole)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRole)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupPolarity)).BeginInit();
			this.SuspendLayout();
			// 
			// exGridControl1
			// 
			this.exGridControl1.DataSource = this.associationsBindingSource;
			this.exGridControl1.Dock = DockStyle.Fill;
			this.exGridControl1.MainView = this.gridView1;
			this.exGridControl1.Name = "exGridControl1";
			this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.lookupCategory, this.lookupStructure, this.lookupTerm, this.lookupArcrole, this.lookupRole, this.lookupPolarity });
			this.exGridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
			this.exGridControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
			// 
			// associationsBindingSource
			// 
			this.associationsBindingSource.DataSource = typeof(Association);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new GridColumn[] { this.colStructureType, this.colStructure, this.colParent, this.colChild, this.colArcrole, this.colPreferredLabelRole, this.colCalculationPolarity, this.colSequence });
			this.gridView1.GridControl = this.exGridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			this.gridView1.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridView1_RowDeleted);
			this.gridView1.RowUpdated += new RowObjectEventHandler(this.gridView1_RowUpdated);
			// 
			// columns
			// 
			this.colStructureType.Caption = "Structure Type";
			this.colStructureType.ColumnEdit = this.lookupCategory;
			this.colStructureType.FieldName = "StructureType";
			this.colStructureType.Name = "colStructureType";
			this.colStructureType.Visible = true;
			this.colStructureType.VisibleIndex = 0;
			this.colStructure.Caption = "Structure";
			this.colStructure.ColumnEdit = this.lookupStructure;
			this.colStructure.FieldName = "StructureID";
			this.colStructure.Name = "colStructure";
			this.colStructure.Visible = true;
			this.colStructure.VisibleIndex = 1;
			this.colParent.Caption = "Parent Term";
			this.colParent.ColumnEdit = this.lookupTerm;
			this.colParent.FieldName = "ParentTerm";
			this.colParent.Name = "colParent";
			this.colParent.Visible = true;
			this.colParent.VisibleIndex = 2;
			this.colChild.Caption = "Child Term";
			this.colChild.ColumnEdit = this.lookupTerm;
			this.colChild.FieldName = "ChildTerm";
			this.colChild.Name = "colChild";
			this.colChild.Visible = true;
			this.colChild.VisibleIndex = 3;
			this.colArcrole.Caption = "Arcrole";
			this.colArcrole.ColumnEdit = this.lookupArcrole;
			this.colArcrole.FieldName = "AssociationRole";
			this.colArcrole.Name = "colArcrole";
			this.colArcrole.Visible = true;
			this.colArcrole.VisibleIndex = 4;
			this.colPreferredLabelRole.Caption = "Preferred Label Role";
			this.colPreferredLabelRole.ColumnEdit = this.lookupRole;
			this.colPreferredLabelRole.FieldName = "PreferredLabelRole";
			this.colPreferredLabelRole.Name = "colPreferredLabelRole";
			this.colPreferredLabelRole.Visible = true;
			this.colPreferredLabelRole.VisibleIndex = 5;
			this.colCalculationPolarity.Caption = "Calculation Polarity";
			this.colCalculationPolarity.ColumnEdit = this.lookupPolarity;
			this.colCalculationPolarity.FieldName = "CalculationPolarity";
			this.colCalculationPolarity.Name = "colCalculationPolarity";
			this.colCalculationPolarity.Visible = true;
			this.colCalculationPolarity.VisibleIndex = 6;
			this.colSequence.Caption = "Sequence";
			this.colSequence.FieldName = "Sequence";
			this.colSequence.Name = "colSequence";
			this.colSequence.Visible = true;
			this.colSequence.VisibleIndex = 7;
			// 
			// lookups
			// 
			this.lookupCategory.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Value", "Structure Type") });
			this.lookupCategory.Name = "lookupCategory";
			this.lookupStructure.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Identifier", "Structure") });
			this.lookupStructure.Name = "lookupStructure";
			this.lookupTerm.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("QName", "Term") });
			this.lookupTerm.Name = "lookupTerm";
			this.lookupArcrole.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Arcrole", "Arcrole") });
			this.lookupArcrole.Name = "lookupArcrole";
			this.lookupRole.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Preferred Label Role") });
			this.lookupRole.Name = "lookupRole";
			this.lookupPolarity.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Description", "Calculation Polarity") });
			this.lookupPolarity.Name = "lookupPolarity";
			// 
			// frmAssociations
			// 
			this.Controls.Add(this.exGridControl1);
			this.Name = "frmAssociations";
			this.ShowIcon = false;
			this.Text = "Associations";
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.associationsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupStructure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupArcrole)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRole)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupPolarity)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private ExGridControl exGridControl1;
		private ExGridView gridView1;
		private BindingSource associationsBindingSource;
		private GridColumn colStructureType;
		private GridColumn colStructure;
		private GridColumn colParent;
		private GridColumn colChild;
		private GridColumn colArcrole;
		private GridColumn colPreferredLabelRole;
		private GridColumn colCalculationPolarity;
		private GridColumn colSequence;
		private ExRepositoryItemLookUpEdit lookupCategory;
		private ExRepositoryItemLookUpEdit lookupStructure;
		private ExRepositoryItemLookUpEdit lookupTerm;
		private ExRepositoryItemLookUpEdit lookupArcrole;
		private ExRepositoryItemLookUpEdit lookupRole;
		private ExRepositoryItemLookUpEdit lookupPolarity;
	}
}
