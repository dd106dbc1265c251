/*
 * Edits the Labels table in a grid whose term, language and label role columns use lookup editors
 * over those tables. The form checks the database connection, loads labels into the context's
 * local cache and binds the grid to it, so new, edited and removed rows are tracked by the shared
 * context. Row updates and deletions save all pending changes, and the Delete key deletes every
 * selected row.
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
	/// Labels: the term (shown as prefix:name), language, label role and the label text.
	/// </summary>
	public class frmLabels : ExForm
	{
		private SBRMEntities dbContext;

		public frmLabels()
		{
			this.InitializeComponent();

			this.dbContext = new SBRMEntities();
			try
			{
				// A failed check shows a message and leaves the grid unbound; the context has
				// already been created, so Dispose can still release it.
				this.dbContext.Database.Connection.Open();
				this.dbContext.Database.Connection.Close();
			}
			catch (System.Data.Common.DbException)
			{
				MessageBox.Show("The database file is not available. Try creating database first.");
				return;
			}

			this.dbContext.Labels.Load();
			this.labelsBindingSource.DataSource = this.dbContext.Labels.Local.ToBindingList();
			// Terms are shown as prefix:name.
			this.lookupTerm.DisplayMember = "QName";
			this.lookupTerm.ValueMember = "ID";
			// ToList runs before Select because GetQName is an in-memory method; the lookup then
			// maps each term ID to its QName.
			this.lookupTerm.DataSource = this.dbContext.Terms.ToList().Select(x => new { x.ID, QName = x.GetQName() }).ToList();
			this.lookupLanguage.DisplayMember = "Language1";
			this.lookupLanguage.ValueMember = "ID";
			this.lookupLanguage.DataSource = this.dbContext.Languages.ToList();
			this.lookupRole.DisplayMember = "Name";
			this.lookupRole.ValueMember = "ID";
			this.lookupRole.DataSource = this.dbContext.Roles.ToList();
		}

		private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
		{
			this.dbContext.SaveChanges();
		}

		private void exGridControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// With MultiSelect on, this deletes every selected row of whichever view has focus,
			// and RowDeleted then saves the change.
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
			this.labelsBindingSource = new BindingSource(this.components);
			this.gridView1 = new ExGridView();
			this.colTerm = new GridColumn();
			this.colLanguage = new GridColumn();
			this.colRole = new GridColumn();
			this.colLabel = new GridColumn();
			this.lookupTerm = new ExRepositoryItemLookUpEdit();
			this.lookupLanguage = new ExRepositoryItemLookUpEdit();
			this.lookupRole = new ExRepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupLanguage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRole)).BeginInit();
			this.SuspendLayout();
			// 
			// exGridControl1
			// 
			this.exGridControl1.DataSource = this.labelsBindingSource;
			this.exGridControl1.Dock = DockStyle.Fill;
			this.exGridControl1.MainView = this.gridView1;
			this.exGridControl1.Name = "exGridControl1";
			this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.lookupTerm, this.lookupLanguage, this.lookupRole });
			this.exGridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
			this.exGridControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
			// 
			// labelsBindingSource
			// 
			this.labelsBindingSource.DataSource = typeof(Garbebex.Data.Label);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new GridColumn[] { this.colTerm, this.colLanguage, this.colRole, this.colLabel });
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
			this.colTerm.Caption = "Term";
			this.colTerm.ColumnEdit = this.lookupTerm;
			this.colTerm.FieldName = "Term";
			this.colTerm.Name = "colTerm";
			this.colTerm.Visible = true;
			this.colTerm.VisibleIndex = 0;
			this.colLanguage.Caption = "Language";
			this.colLanguage.ColumnEdit = this.lookupLanguage;
			this.colLanguage.FieldName = "Language";
			this.colLanguage.Name = "colLanguage";
			this.colLanguage.Visible = true;
			this.colLanguage.VisibleIndex = 1;
			this.colRole.Caption = "Label Role";
			this.colRole.ColumnEdit = this.lookupRole;
			this.colRole.FieldName = "LabelRole";
			this.colRole.Name = "colRole";
			this.colRole.Visible = true;
			this.colRole.VisibleIndex = 2;
			this.colLabel.Caption = "Label";
			this.colLabel.FieldName = "Label1";
			this.colLabel.Name = "colLabel";
			this.colLabel.Visible = true;
			this.colLabel.VisibleIndex = 3;
			// 
			// lookups
			// 
			this.lookupTerm.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("QName", "Term") });
			this.lookupTerm.Name = "lookupTerm";
			this.lookupLanguage.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Language1", "Language") });
			this.lookupLanguage.Name = "lookupLanguage";
			this.lookupRole.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Label Role") });
			this.lookupRole.Name = "lookupRole";
			// 
			// frmLabels
			// 
			this.Controls.Add(this.exGridControl1);
			this.Name = "frmLabels";
			this.ShowIcon = false;
			this.Text = "Labels";
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupLanguage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRole)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private ExGridControl exGridControl1;
		private ExGridView gridView1;
		private BindingSource labelsBindingSource;
		private GridColumn colTerm;
		private GridColumn colLanguage;
		private GridColumn colRole;
		private GridColumn colLabel;
		private ExRepositoryItemLookUpEdit lookupTerm;
		private ExRepositoryItemLookUpEdit lookupLanguage;
		private ExRepositoryItemLookUpEdit lookupRole;
	}
}
