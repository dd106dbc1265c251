/*
 * A WinForms grid form that edits BaseInformation records through one Entity Framework context
 * kept for the form's whole life. The constructor tests the connection, loads the set into the
 * context, binds the grid to the context's local tracked list, and fills the lookup editors used
 * by the Code and DefaultLanguage columns. Changes are saved as they happen: RowUpdated saves
 * after checking that only one row is LOCAL (Code 1), and the Delete key removes the selected
 * rows, with RowDeleted saving each removal. The LOCAL rule is checked twice: the in-cell editor
 * checks it against the database, and the row commit checks it against the rows in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Garbebex.Data;
using Garbebex.WinControls.Form;


namespace LanvoZo.Forms
{
    public class frmBaseInformation : ExForm
    {
        /// <summary>
        /// Every handler shares this context, and its change tracker holds all pending grid edits.
        /// A SaveChanges from any handler therefore writes everything pending, not only the row
        /// that raised the event.
        /// </summary>
        private Garbebex.Data.SBRMEntities dbContext;
        private Garbebex.WinControls.Data.ExGridControl exGridControl1;
        private Garbebex.WinControls.Data.ExGridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupLanguage;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupTaxonomyCode;
        private System.Windows.Forms.BindingSource baseInformationsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colNamespacePrefix;
        private DevExpress.XtraGrid.Columns.GridColumn colNamespaceIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colSchemaName;
        private DevExpress.XtraGrid.Columns.GridColumn colSchemaLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colDefaultLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxonomyDescription;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmBaseInformation()
        {
            // This must run first. It creates the binding source and the lookup repository items
            // that the rest of the constructor fills in. It also types the binding source to
            // BaseInformation, so the columns still exist if the connection check returns early.
            this.InitializeComponent();

            this.dbContext = new SBRMEntities();
            try
            {
                // Opening and closing the connection once tests reachability up front. On failure
                // the constructor returns before any binding, so the form opens with an empty grid
                // and unfilled lookups.
                dbContext.Database.Connection.Open();
                dbContext.Database.Connection.Close();
            }
            catch (System.Data.Common.DbException)
            {
                System.Windows.Forms.MessageBox.Show("The database file is not available. Try creating database first.");
                return;
            }
            //I need to do the setup at here because if I setup not in constructor, the view will not open
            //data should be loaded in constructor, not in show()
            dbContext.BaseInformations.Load();
            // The grid edits the tracked entities directly through Local.ToBindingList, so a
            // single SaveChanges writes every pending insert, edit and delete made in the grid.
            this.baseInformationsBindingSource.DataSource = dbContext.BaseInformations.Local.ToBindingList();

            //repository items for left join tables
            lookupTaxonomyCode.DisplayMember = "Code";
            // ValueMember is ID, so a row's Code holds a TaxonomyCode ID. The checks for Code == 1
            // therefore compare against the taxonomy code whose ID is 1, not against its displayed
            // Code text.
            lookupTaxonomyCode.ValueMember = "ID";
            // The lookups are loaded once here; codes or languages added elsewhere do not appear
            // until the form is created again.
            lookupTaxonomyCode.DataSource = dbContext.TaxonomyCodes.OrderBy(x => x.ID).ToList();

            // DefaultLanguage likewise stores the Language ID while the grid shows Language1. This
            // list has no OrderBy, so it appears in whatever order the query returns.
            lookupLanguage.DisplayMember = "Language1";
            lookupLanguage.ValueMember = "ID";
            lookupLanguage.DataSource = dbContext.Languages.ToList();

        }

        private void gridView1_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            // The grid is bound to the tracked list, so e.Row is the tracked entity itself.
            // Assigning Code below changes what the context will save.
            Garbebex.Data.BaseInformation informationRow = (Garbebex.Data.BaseInformation)e.Row;

            // Counts the rows in memory, so a Code change still pending is included. When the
            // check fails nothing is saved and the row's LOCAL choice is cleared, as the lookup
            // clears it, so no later save writes it.
            int localTaxonomyCount = dbContext.BaseInformations.Local.Where(x => x.Code == 1).Count();
            // For example, two rows that both hold 1 give a count of 2, and the save is skipped.
            // The count includes the row just committed.
            if (localTaxonomyCount > 1)
            {
                System.Windows.Forms.MessageBox.Show("You can only have one LOCAL taxonomy");
                // No save happens on this path. Edits to other rows that are still pending stay
                // unsaved until a later commit passes the check.
                informationRow.Code = null;
            }
            else
            {
                try
                {
                    // Only DbUnexpectedValidationException is caught, and shown; any other save
                    // failure propagates out of the RowUpdated handler.
                    dbContext.SaveChanges();
                }
                catch (DbUnexpectedValidationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    // Only a regex timeout inside the validation error is examined. Its details go
                    // to the console, while the user sees only the message box.
                    RegexMatchTimeoutException inner = ex.InnerException as RegexMatchTimeoutException;
                    if (inner != null)
                    {
                        Console.WriteLine("Match timed out!");
                        Console.WriteLine("- Timeout interval specified: {0}", inner.MatchTimeout.ToString());
                        Console.WriteLine("- Pattern: {0}", inner.Pattern);
                        Console.WriteLine("- Input: {0}", inner.Input);
                    }

                }
            }
        }

        /// <summary>
        /// Casting FocusedView to GridView assumes the grid only ever shows a GridView, as set up
        /// in InitializeComponent.
        /// </summary>
        private void exGridControl1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            DevExpress.XtraGrid.GridControl gridControl = (DevExpress.XtraGrid.GridControl)sender;
            GridView view = (GridView)gridControl.FocusedView;
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                // Deleting removes the rows from the bound list and so from the tracked set;
                // RowDeleted then saves each removal.
                view.DeleteSelectedRows();
            }
        }

        private void gridView1_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            // Runs once per deleted row, so a multi-row delete calls SaveChanges several times; a
            // failure is not caught here.
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Pasting runs with the grid's defaults: pasted rows are appended, as set by
        /// PasteMode.Append in InitializeComponent.
        /// </summary>
        private void gridView1_ClipboardRowPasting(object sender, ClipboardRowPastingEventArgs e)
        {
        }

        private void lookupTaxonomyCode_EditValueChanged(object sender, EventArgs e)
        {
            // The handler is attached to the repository item, but sender is the active in-cell
            // LookUpEdit. That is why the code casts sender instead of using lookupTaxonomyCode.
            DevExpress.XtraEditors.LookUpEdit edit = sender as DevExpress.XtraEditors.LookUpEdit;

            // Convert.ToInt64 returns 0 for a null EditValue, so clearing the editor never
            // triggers the LOCAL check.
            Int64 editValue = Convert.ToInt64(edit.EditValue);

            // Any() also queries the database, so a row already saved with Code 1 blocks choosing
            // 1 on every row, including that same row. Setting EditValue to null clears the choice
            // in the editor.
            if (dbContext.BaseInformations.Any(x => x.Code == 1) && editValue == 1)
            {
                System.Windows.Forms.MessageBox.Show("You can only have one LOCAL taxonomy");
                // Setting EditValue to null raises this handler again. The null converts to 0, so
                // that second pass does nothing.
                edit.EditValue = null;
            }



        }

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
            // The context is disposed after the base form. The constructor always creates it
            // before the connection test, so it is set even when that test failed.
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
            this.exGridControl1 = new Garbebex.WinControls.Data.ExGridControl();
            this.baseInformationsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new Garbebex.WinControls.Data.ExGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupTaxonomyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNamespacePrefix = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNamespaceIdentifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSchemaName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSchemaLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDefaultLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupLanguage = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxonomyDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseInformationsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupTaxonomyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupLanguage)).BeginInit();
            this.SuspendLayout();
            // 
            // exGridControl1
            // 
            this.exGridControl1.AccessibleDescription = " ";
            this.exGridControl1.DataSource = this.baseInformationsBindingSource;
            this.exGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exGridControl1.Location = new System.Drawing.Point(0, 0);
            this.exGridControl1.MainView = this.gridView1;
            this.exGridControl1.Name = "exGridControl1";
            this.exGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupTaxonomyCode,
            this.lookupLanguage});
            this.exGridControl1.Size = new System.Drawing.Size(787, 343);
            this.exGridControl1.TabIndex = 3;
            this.exGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.exGridControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.exGridControl1_PreviewKeyDown);
            // 
            // baseInformationsBindingSource
            // 
            this.baseInformationsBindingSource.DataSource = typeof(Garbebex.Data.BaseInformation);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colCode,
            this.colNamespacePrefix,
            this.colNamespaceIdentifier,
            this.colSchemaName,
            this.colSchemaLocation,
            this.colDefaultLanguage,
            this.colTaxonomyDescription});
            this.gridView1.GridControl = this.exGridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsClipboard.PasteMode = DevExpress.Export.PasteMode.Append;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.ClipboardRowPasting += new DevExpress.XtraGrid.Views.Grid.ClipboardRowPastingEventHandler(this.gridView1_ClipboardRowPasting);
            this.gridView1.RowDeleted += new DevExpress.Data.RowDeletedEventHandler(this.gridView1_RowDeleted);
            this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView1_RowUpdated);
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colCode
            // 
            this.colCode.ColumnEdit = this.lookupTaxonomyCode;
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 0;
            this.colCode.Width = 50;
            // 
            // lookupTaxonomyCode
            // 
            this.lookupTaxonomyCode.AutoHeight = false;
            this.lookupTaxonomyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupTaxonomyCode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Taxonomy Code")});
            this.lookupTaxonomyCode.Name = "lookupTaxonomyCode";
            this.lookupTaxonomyCode.NullText = "";
            this.lookupTaxonomyCode.ShowFooter = false;
            this.lookupTaxonomyCode.ShowHeader = false;
            this.lookupTaxonomyCode.EditValueChanged += new System.EventHandler(this.lookupTaxonomyCode_EditValueChanged);
            // 
            // colNamespacePrefix
            // 
            this.colNamespacePrefix.FieldName = "NamespacePrefix";
            this.colNamespacePrefix.Name = "colNamespacePrefix";
            this.colNamespacePrefix.Visible = true;
            this.colNamespacePrefix.VisibleIndex = 1;
            this.colNamespacePrefix.Width = 60;
            // 
            // colNamespaceIdentifier
            // 
            this.colNamespaceIdentifier.FieldName = "NamespaceIdentifier";
            this.colNamespaceIdentifier.Name = "colNamespaceIdentifier";
            this.colNamespaceIdentifier.Visible = true;
            this.colNamespaceIdentifier.VisibleIndex = 2;
            this.colNamespaceIdentifier.Width = 128;
            // 
            // colSchemaName
            // 
            this.colSchemaName.FieldName = "SchemaName";
            this.colSchemaName.Name = "colSchemaName";
            this.colSchemaName.Visible = true;
            this.colSchemaName.VisibleIndex = 3;
            this.colSchemaName.Width = 50;
            // 
            // colSchemaLocation
            // 
            this.colSchemaLocation.FieldName = "SchemaLocation";
            this.colSchemaLocation.Name = "colSchemaLocation";
            this.colSchemaLocation.Visible = true;
            this.colSchemaLocation.VisibleIndex = 4;
            this.colSchemaLocation.Width = 151;
            // 
            // colDefaultLanguage
            // 
            this.colDefaultLanguage.ColumnEdit = this.lookupLanguage;
            this.colDefaultLanguage.FieldName = "DefaultLanguage";
            this.colDefaultLanguage.Name = "colDefaultLanguage";
            this.colDefaultLanguage.Visible = true;
            this.colDefaultLanguage.VisibleIndex = 5;
            this.colDefaultLanguage.Width = 100;
            // 
            // lookupLanguage
            // 
            this.lookupLanguage.AutoHeight = false;
            this.lookupLanguage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupLanguage.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Language1", "Language")});
            this.lookupLanguage.Name = "lookupLanguage";
            this.lookupLanguage.NullText = "";
            this.lookupLanguage.ShowFooter = false;
            this.lookupLanguage.ShowHeader = false;
            // 
            // colTaxonomyDescription
            // 
            this.colTaxonomyDescription.FieldName = "TaxonomyDescription";
            this.colTaxonomyDescription.Name = "colTaxonomyDescription";
            this.colTaxonomyDescription.Visible = true;
            this.colTaxonomyDescription.VisibleIndex = 6;
            this.colTaxonomyDescription.Width = 230;
            // 
            // frmBaseInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 343);
            this.Controls.Add(this.exGridControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBaseInformation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Base Information";
            ((System.ComponentModel.ISupportInitialize)(this.exGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseInformationsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupTaxonomyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupLanguage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
