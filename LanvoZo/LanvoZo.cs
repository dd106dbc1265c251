/*
 * The main MDI window's menu handlers: each Edit item builds a fresh editor form, parents it to
 * this window and shows it, so repeated clicks open separate instances. New Report and New Model
 * ask a Yes/No/Cancel question and, on Yes only, probe the database connection before clearing
 * tables with raw SQL. Save as XBRL probes the database the same way before asking for a file path
 * and exporting. Each database handler creates and disposes its own SBRMEntities context, and the
 * form keeps no state between clicks.
 */
using System.Windows.Forms;
using Garbebex.Business;
using Garbebex.Data;
using LanvoZo.Forms;
using Garbebex.WinControls.Form;
using Garbebex.Utilities;

namespace LanvoZo
{
    public partial class LanvoZo : ExForm
    {
        public LanvoZo()
        {
            // Builds the bars and menus and attaches the ItemClick handlers below; a handler is
            // reached only if InitializeComponent wires it to a menu item.
            InitializeComponent();
        }

        #region event handling

        #region menus

        #region Edit
        private void bbiBaseInformation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmBaseInformation();
            // MdiParent is set before Show so the form opens as a child of this container, which
            // the tabbed MDI manager turns into a tab rather than a separate top-level window.
            objFrm.MdiParent = this;
            objFrm.Show();
        }
        private void bbiTerms_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmTerms();
            objFrm.MdiParent = this;
            objFrm.Show();
        }
        #endregion

        #region Help
        private void bbiAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shown modally with no owner argument, and disposed after it closes.
            var ab = new AboutBox1();
            ab.ShowDialog();
            ab.Dispose();
        }
        #endregion
        
        private void bbiExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void bbiSaveAsXBRL_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The same instance is handed to TaxonomyCreator after the probe has closed its
            // connection, and disposed when the export is done.
            var dbContext = new SBRMEntities();
            try
            {
                // Opening and closing the connection only probes that the database is reachable; a
                // missing database surfaces as a DbException and stops before any export work
                // starts.
                dbContext.Database.Connection.Open();
                dbContext.Database.Connection.Close();
            }
            catch (System.Data.Common.DbException)
            {
                // The context is disposed here because returning early skips the Dispose call at
                // the end of the method.
                MessageBox.Show("The database file is not available. Try creating database first.");
                dbContext.Dispose();
                return;
            }
            
            var objSFDialog = new SaveFileDialog();
            // Only the suggested name; the user can pick any path, and the filter lists only .xsd
            // files.
            objSFDialog.FileName = "test.xsd";
            objSFDialog.Filter = "XBRL Schema|*.xsd";
            objSFDialog.Title = "Save an XBRL Schema File";

            // On Cancel nothing is exported, but the dialog and context are still disposed below.
            if (objSFDialog.ShowDialog() == DialogResult.OK)
            {
                var tc = new TaxonomyCreator(dbContext);
                // An exception thrown during the export leaves the handler before the success
                // message and the Dispose calls run.
                tc.CreateTaxonomy(objSFDialog.FileName);
                MessageBox.Show("Saved successfully!");
            }
            objSFDialog.Dispose();
            dbContext.Dispose();

        }

        private void bbiStructures_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmStructures();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        private void bbiAssociations_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmAssociations();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        private void bbiNewReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only Yes continues; No, Cancel and closing the box (which returns Cancel) all leave
            // with nothing deleted.
            DialogResult dlgResult = MessageBox.Show("Do you wish to permanently delete REPORT information?", "New Report", MessageBoxButtons.YesNoCancel);

            if (dlgResult == DialogResult.Yes)
            {
                var dbContext = new SBRMEntities();
                try
                {
                    // Same reachability probe as Save as XBRL; nothing is deleted unless the
                    // connection opens.
                    dbContext.Database.Connection.Open();
                    dbContext.Database.Connection.Close();
                }
                catch (System.Data.Common.DbException)
                {
                    MessageBox.Show("The database file is not available. Try creating database first.");
                    dbContext.Dispose();
                    return;
                }
                
                // Each table is emptied and then its identity reseeded so new rows number from the
                // start again; with an increment of 1, SQL Server gives the next row id 2 after
                // RESEED 1 on a table that has held rows. Each statement runs on its own, so a
                // failure midway leaves earlier tables already cleared.
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Fact]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Fact', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Context]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Context', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Unit]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Unit', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Period]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Period', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Dimension]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Dimension', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [UnitMeasure]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('UnitMeasure', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [ParentheticalExplanation]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('ParentheticalExplanation', RESEED, 1)");
                dbContext.Dispose();
            }
            else if (dlgResult == DialogResult.No || dlgResult == DialogResult.Cancel)
            {
                return;
            }

        }

        private void bbiNewModel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The Model reset clears every table the Report reset clears plus Associations,
            // Labels, Structures, Terms and Rules.
            DialogResult dlgResult = MessageBox.Show("Do you wish to permanently delete MODEL information?  (Note that deleting MODEL information will also delete REPORT which is based on the MODEL.)", 
                "New Model", MessageBoxButtons.YesNoCancel);

            if (dlgResult == DialogResult.Yes)
            {
                var dbContext = new SBRMEntities();
                try
                {
                    dbContext.Database.Connection.Open();
                    dbContext.Database.Connection.Close();
                }
                catch (System.Data.Common.DbException)
                {
                    MessageBox.Show("The database file is not available. Try creating database first.");
                    dbContext.Dispose();
                    return;
                }
                
                // TRUNCATE removes all rows and resets any identity to its seed in one statement,
                // so these two tables need no CHECKIDENT; the DELETE-based tables need the
                // explicit reseed.
                dbContext.Database.ExecuteSqlCommand("TRUNCATE TABLE [Associations]");
                dbContext.Database.ExecuteSqlCommand("TRUNCATE TABLE [Labels]");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Structures]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Structures', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Dimension]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Dimension', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Terms]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Terms', RESEED, 1)");
                // Rules is emptied without a reseed, so its identity values, if any, keep counting
                // from where they were.
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Rules]");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Fact]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Fact', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Context]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Context', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Unit]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Unit', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [Period]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('Period', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [UnitMeasure]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('UnitMeasure', RESEED, 1)");
                dbContext.Database.ExecuteSqlCommand("DELETE FROM [ParentheticalExplanation]");
                dbContext.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('ParentheticalExplanation', RESEED, 1)");
                dbContext.Dispose();
            }
            else if (dlgResult == DialogResult.No || dlgResult == DialogResult.Cancel)
            {
                return;
            }
        
        }

        private void bbiLabels_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmLabels();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        /// <summary>
        /// Consistency and Roll Forward both construct frmRules with no arguments, so the two menu
        /// items open identical forms.
        /// </summary>
        private void bbiConsistencyRules_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmRules();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        private void bbiRollForwardRules_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmRules();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        /// <summary>
        /// Like the other Edit items, every click adds another Facts tab rather than focusing an
        /// existing one.
        /// </summary>
        private void bbiFacts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var objFrm = new frmFacts();
            objFrm.MdiParent = this;
            objFrm.Show();
        }

        #endregion

        private void bbiLicenseAgreement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var fLicAgreement = new frmLicenseAgreement();
            // Shown modally with no owner; a form shown with ShowDialog is not disposed when it
            // closes, hence the explicit Dispose.
            fLicAgreement.ShowDialog();
            fLicAgreement.Dispose();
        }

        private void bbiCreateDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The success message appears whenever CreateDB returns without throwing; an exception
            // leaves the handler before the message.
            DBUtility.CreateDB();
            MessageBox.Show("Database created successfully.");
        }

        #endregion

    }
}
