/*
 * Edits rules in a master grid, with each rule's variables in a detail grid beneath it. The
 * constructor checks the connection, binds the master view to the context's local Rules cache and
 * sets up the rule type, structure and term lookups. The detail list is built on demand as a copy
 * of the rule's RuleVariables, so detail edits do not flow through a tracked list: new variables
 * are attached to the focused rule, and deleted ones are removed from the context explicitly
 * before saving. Master row updates and deletions save through the local cache, as in the other
 * grid forms.
 */
namespace LanvoZo.Forms
{
	using System.ComponentModel;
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
	/// Rules (consistency and roll forward formulas), each with its variables in a detail grid,
	/// as frmFacts shows a fact's dimensions.
	/// </summary>
	public class frmRules : ExForm
	{
		private SBRMEntities dbContext;

		public frmRules()
		{
			this.InitializeComponent();

			this.dbContext = new SBRMEntities();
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

			this.dbContext.Rules.Load();
			this.rulesBindingSource.DataSource = this.dbContext.Rules.Local.ToBindingList();
			this.lookupRuleType.DisplayMember = "Value";
			this.lookupRuleType.ValueMember = "ID";
			this.lookupRuleType.DataSource = this.dbContext.RuleTypes.ToList();
			this.lookupStructure.DisplayMember = "Identifier";
			this.lookupStructure.ValueMember = "ID";
			this.lookupStructure.DataSource = this.dbContext.Structures.ToList();
			// Terms are shown as prefix:name.
			this.lookupTerm.DisplayMember = "QName";
			this.lookupTerm.ValueMember = "ID";
			// Terms are loaded before Select because GetQName runs in memory; the same lookup
			// serves both the rule's term and each variable's term.
			this.lookupTerm.DataSource = this.dbContext.Terms.ToList().Select(x => new { x.ID, QName = x.GetQName() }).ToList();
			// Every rule reports one relation and never an empty detail, so variables can be
			// added to a rule that has none yet.
			this.gridView1.MasterRowGetRelationCount += (s, e) => e.RelationCount = 1;
			this.gridView1.MasterRowEmpty += (s, e) => e.IsEmpty = false;
			this.gridView1.MasterRowGetRelationName += (s, e) => e.RelationName = "RuleVariables";
		}

		private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
		{
			this.dbContext.SaveChanges();
		}

		private void gridView1_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
		{
			// Called when a rule's detail is expanded; the new BindingList wraps a copy of
			// RuleVariables, so rows added or removed in the detail do not change the rule's
			// collection by themselves.
			Rule rule = ((GridView)sender).GetRow(e.RowHandle) as Rule;
			e.ChildList = new BindingList<RuleVariable>(rule.RuleVariables.ToList());
		}

		/// <summary>
		/// ID 0 marks a variable added in the detail grid; it is attached to the focused rule.
		/// </summary>
		private void gridVariables_RowUpdated(object sender, RowObjectEventArgs e)
		{
			RuleVariable variable = e.Row as RuleVariable;
			if (variable.ID == 0)
			{
				// The rule is taken from the master view's focused row, so this relies on that row
				// being the one whose detail holds the new variable.
				Rule rule = this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as Rule;
				rule.RuleVariables.Add(variable);
			}

			this.dbContext.SaveChanges();
		}

		private void gridVariables_RowDeleted(object sender, DevExpress.Data.RowDeletedEventArgs e)
		{
			// The detail list is a copy, so removing the row there leaves the entity tracked;
			// Remove marks it deleted before the save.
			this.dbContext.RuleVariables.Remove(e.Row as RuleVariable);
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
			this.rulesBindingSource = new BindingSource(this.components);
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gridView1 = new ExGridView();
			this.gridVariables = new GridView();
			this.colVariableTerm = new GridColumn();
			this.colRuleType = new GridColumn();
			this.colCode = new GridColumn();
			this.colStructure = new GridColumn();
			this.colTerm = new GridColumn();
			this.colRuleText = new GridColumn();
			this.lookupRuleType = new ExRepositoryItemLookUpEdit();
			this.lookupStructure = new ExRepositoryItemLookUpEdit();
			this.lookupTerm = new ExRepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rulesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridVariables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRuleType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupStructure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).BeginInit();
			this.SuspendLayout();
			// 
			// exGridControl1
			// 
			this.exGridControl1.DataSource = this.rulesBindingSource;
			this.exGridControl1.Dock = DockStyle.Fill;
			gridLevelNode1.LevelTemplate = this.gridVariables;
			gridLevelNode1.RelationName = "RuleVariables";
			this.exGridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 });
			this.exGridControl1.MainView = this.gridView1;
			this.exGridControl1.Name = "exGridControl1";
			this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.lookupRuleType, this.lookupStructure, this.lookupTerm });
			this.exGridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1, this.gridVariables });
			this.exGridControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
			// 
			// rulesBindingSource
			// 
			this.rulesBindingSource.DataSource = typeof(Rule);
			// 
			// gridView1
			// 
			this.gridView1.ChildGridLevelName = "RuleVariables";
			this.gridView1.Columns.AddRange(new GridColumn[] { this.colRuleType, this.colCode, this.colStructure, this.colTerm, this.colRuleText });
			this.gridView1.GridControl = this.exGridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsDetail.AllowExpandEmptyDetails = true;
			this.gridView1.OptionsDetail.ShowDetailTabs = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			this.gridView1.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridView1_RowDeleted);
			this.gridView1.RowUpdated += new RowObjectEventHandler(this.gridView1_RowUpdated);
			this.gridView1.MasterRowGetChildList += new MasterRowGetChildListEventHandler(this.gridView1_MasterRowGetChildList);
			// 
			// gridVariables
			// 
			this.gridVariables.Columns.AddRange(new GridColumn[] { this.colVariableTerm });
			this.gridVariables.GridControl = this.exGridControl1;
			this.gridVariables.Name = "gridVariables";
			this.gridVariables.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridVariables.OptionsSelection.MultiSelect = true;
			this.gridVariables.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			this.gridVariables.OptionsView.ShowDetailButtons = false;
			this.gridVariables.OptionsView.ShowGroupPanel = false;
			this.gridVariables.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridVariables_RowDeleted);
			this.gridVariables.RowUpdated += new RowObjectEventHandler(this.gridVariables_RowUpdated);
			// 
			// columns
			// 
			this.colRuleType.Caption = "Rule Type";
			this.colRuleType.ColumnEdit = this.lookupRuleType;
			this.colRuleType.FieldName = "RuleType";
			this.colRuleType.Name = "colRuleType";
			this.colRuleType.Visible = true;
			this.colRuleType.VisibleIndex = 0;
			this.colCode.Caption = "Code";
			this.colCode.FieldName = "Code";
			this.colCode.Name = "colCode";
			this.colCode.Visible = true;
			this.colCode.VisibleIndex = 1;
			this.colStructure.Caption = "Structure";
			this.colStructure.ColumnEdit = this.lookupStructure;
			this.colStructure.FieldName = "StructureID";
			this.colStructure.Name = "colStructure";
			this.colStructure.Visible = true;
			this.colStructure.VisibleIndex = 2;
			this.colTerm.Caption = "Term";
			this.colTerm.ColumnEdit = this.lookupTerm;
			this.colTerm.FieldName = "TermID";
			this.colTerm.Name = "colTerm";
			this.colTerm.Visible = true;
			this.colTerm.VisibleIndex = 3;
			this.colRuleText.Caption = "Rule Text";
			this.colRuleText.FieldName = "RuleText";
			this.colRuleText.Name = "colRuleText";
			this.colRuleText.Visible = true;
			this.colRuleText.VisibleIndex = 4;
			this.colVariableTerm.Caption = "Variable";
			this.colVariableTerm.ColumnEdit = this.lookupTerm;
			this.colVariableTerm.FieldName = "TermID";
			this.colVariableTerm.Name = "colVariableTerm";
			this.colVariableTerm.Visible = true;
			this.colVariableTerm.VisibleIndex = 0;
			// 
			// lookups
			// 
			this.lookupRuleType.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Value", "Rule Type") });
			this.lookupRuleType.Name = "lookupRuleType";
			this.lookupStructure.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Identifier", "Structure") });
			this.lookupStructure.Name = "lookupStructure";
			this.lookupTerm.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("QName", "Term") });
			this.lookupTerm.Name = "lookupTerm";
			// 
			// frmRules
			// 
			this.Controls.Add(this.exGridControl1);
			this.Name = "frmRules";
			this.ShowIcon = false;
			this.Text = "Rules";
			((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rulesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridVariables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupRuleType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupStructure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupTerm)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private ExGridControl exGridControl1;
		private ExGridView gridView1;
		private GridView gridVariables;
		private GridColumn colVariableTerm;
		private BindingSource rulesBindingSource;
		private GridColumn colRuleType;
		private GridColumn colCode;
		private GridColumn colStructure;
		private GridColumn colTerm;
		private GridColumn colRuleText;
		private ExRepositoryItemLookUpEdit lookupRuleType;
		private ExRepositoryItemLookUpEdit lookupStructure;
		private ExRepositoryItemLookUpEdit lookupTerm;
	}
}
