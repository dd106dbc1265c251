/*
 * Shows the Structures table in an editable grid and writes each change straight back to the
 * database. The constructor checks the connection, loads the rows into the context's local cache
 * and binds the grid to a binding list over that cache. Rows added or removed in the grid are
 * therefore added to or removed from the context. RowUpdated and RowDeleted each call SaveChanges,
 * so every finished edit or deletion is committed at once, and the Delete key removes the selected
 * rows.
 */
namespace LanvoZo.Forms
{
	using System.Data.Entity;
	using System.Windows.Forms;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using Garbebex.Data;
	using Garbebex.WinControls.Data;
	using Garbebex.WinControls.Form;

	/// <summary>
	/// Structures (extended link roles): identifier, title and sequence.
	/// </summary>
	public class frmStructures : ExForm
	{
		private SBRMEntities dbContext;

		public frmStructures()
		{
			this.InitializeComponent();

			this.dbContext = new SBRMEntities();
			// Opening and closing the connection straight away only tests that the database file
			// can be reached. On failure the form keeps its design-time binding to the Structure
			// type and loads no rows.
			try
			{
				this.dbContext.Database.Connection.Open();
				this.dbContext.Database.Connection.Close();
			}
			catch (System.Data.Common.DbException)
			{
				MessageBox.Show("The database file is not available. Try creating database first.");
				return;
			}

			this.dbContext.Structures.Load();
			this.structuresBindingSource.DataSource = this.dbContext.Structures.Local.ToBindingList();
		}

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
			// dbContext is assigned before the connection check, so it is set here even when
			// loading was skipped.
			if (disposing)
				this.dbContext.Dispose();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.exGridControl1 = new ExGridControl();
			this.structuresBindingSource = new BindingSource(this.components);
			this.gridView1 = new ExGridView();
			this.colIdentifier = new GridColumn();
			this.colTitle = new GridColumn();
			this.colSequence = new GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.structuresBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// exGridControl1
			// 
			this.exGridControl1.DataSource = this.structuresBindingSource;
			this.exGridControl1.Dock = DockStyle.Fill;
			this.exGridControl1.MainView = this.gridView1;
			this.exGridControl1.Name = "exGridControl1";
			this.exGridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
			this.exGridControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
			// 
			// structuresBindingSource
			// 
			this.structuresBindingSource.DataSource = typeof(Structure);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new GridColumn[] { this.colIdentifier, this.colTitle, this.colSequence });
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
			this.colIdentifier.Caption = "Identifier";
			this.colIdentifier.FieldName = "Identifier";
			this.colIdentifier.Name = "colIdentifier";
			this.colIdentifier.Visible = true;
			this.colIdentifier.VisibleIndex = 0;
			this.colTitle.Caption = "Title";
			this.colTitle.FieldName = "Title";
			this.colTitle.Name = "colTitle";
			this.colTitle.Visible = true;
			this.colTitle.VisibleIndex = 1;
			this.colSequence.Caption = "Sequence";
			this.colSequence.FieldName = "Sequence";
			this.colSequence.Name = "colSequence";
			this.colSequence.Visible = true;
			this.colSequence.VisibleIndex = 2;
			// 
			// frmStructures
			// 
			this.Controls.Add(this.exGridControl1);
			this.Name = "frmStructures";
			this.ShowIcon = false;
			this.Text = "Structures";
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.structuresBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private ExGridControl exGridControl1;
		private ExGridView gridView1;
		private BindingSource structuresBindingSource;
		private GridColumn colIdentifier;
		private GridColumn colTitle;
		private GridColumn colSequence;
	}
}
