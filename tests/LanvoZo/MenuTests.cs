/*
 * Tests of the main menu, driven through the Ui helper. They cover creating the database, the
 * message shown when the database file is absent, wiping report or model tables, XBRL export and
 * the help dialogs. They also check that Exit closes the main form. Ui.Answer runs an action,
 * answers the message boxes it raises with the given result, and returns their texts; Ui.OnModal
 * passes each modal dialog to a callback. Several tests first load TaxonomyCreatorTests' data,
 * which supplies the counts checked here, such as 3 facts and 10 terms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garbebex.Data;
using Garbebex.Tests.Business;
using LanvoZo.Forms;
using Xunit;

namespace Garbebex.Tests.LanvoZo
{
    [Collection("Database")]
    [Trait("Category", "Database")]
    public class MenuTests
    {
        /// <summary>
        /// The message expected from any action that needs the database while the file is absent.
        /// </summary>
        private const string Missing = "The database file is not available. Try creating database first.";

        /// <summary>The full model and report TaxonomyCreatorTests exports.</summary>
        private static void FillDatabase()
        {
            // Reflection is used because that method is private and static; Invoke(null, null)
            // calls a static method that takes no arguments.
            typeof(TaxonomyCreatorTests).GetMethod("FillDatabase", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        [Fact]
        public void CreateNewDB_ReportsSuccess_MakesTheLookupRows_AndRunAgainKeepsTheData()
        {
            // Starts without a database file, so the first Create New DB builds it.
            TestEnvironment.DeleteDatabase();
            using (var main = Ui.Start())
            {
                Assert.Equal(new[] { "Database created successfully." }, Ui.Answer(() => Ui.Click(main, "Tools/Create New DB")));
                using (var db = new SBRMEntities())
                {
                    Assert.Equal("LOCAL", db.TaxonomyCodes.Single(x => x.ID == 1).Code);
                    Assert.Equal("Concept", db.ReportElementCategories.Single(x => x.ID == 6).Value);
                    Assert.Equal(7, db.RuleTypes.Count());
                    // A row added between the two runs; the second run must keep it and must not
                    // duplicate the lookup rows, since there are still 7 rule types.
                    db.BaseInformations.Add(new BaseInformation { Code = 1, NamespacePrefix = "gb", DefaultLanguage = 1 });
                    db.SaveChanges();
                }

                Assert.Equal(new[] { "Database created successfully." }, Ui.Answer(() => Ui.Click(main, "Tools/Create New DB")));
            }

            using (var db = new SBRMEntities())
            {
                var info = db.BaseInformations.Single();
                Assert.Equal("gb", info.NamespacePrefix);
                // DefaultLanguage 1 resolves to the en-US language row made by Create New DB.
                Assert.Equal("en-US", info.Language.Code);
                Assert.Equal(7, db.RuleTypes.Count());
            }
        }

        [Fact]
        public void WithoutDatabase_GridScreensShowTheMessageAndOpenEmpty_ExportAndWipesShowIt()
        {
            TestEnvironment.DeleteDatabase();
            using (var main = Ui.Start())
            {
                foreach (string item in new[] { "Edit/Base Information", "Edit/Terms", "Edit/Labels", "Edit/Structures", "Edit/Associations", "Edit/Rules/Consistency", "Edit/Rules/Roll Forward", "Edit/Facts" })
                {
                    Form screen = null;
                    // The screen is captured inside the lambda so its grid can be checked after
                    // the message is answered.
                    Assert.Equal(new[] { Missing }, Ui.Answer(() => screen = Ui.Open(main, item)));
                    // Each screen still opens, with no rows.
                    Assert.Equal(0, Ui.RowCount(Ui.View(screen)));
                }

                Assert.Equal(new[] { Missing }, Ui.Answer(() => Ui.Click(main, "File/Save as XBRL")));
                foreach (string item in new[] { "File/New/Report", "File/New/Model" })
                    Assert.Equal(Missing, Ui.Answer(() => Ui.Click(main, item), DialogResult.Yes).Last());
            }
        }

        [Fact]
        public void NewReport_NoLeavesTheData_YesWipesTheReportTables()
        {
            FillDatabase();
            using (var main = Ui.Start())
            {
                // Answering No raises only the question, and the 3 facts stay.
                Assert.Single(Ui.Answer(() => Ui.Click(main, "File/New/Report"), DialogResult.No));
                using (var db = new SBRMEntities())
                    Assert.Equal(3, db.Facts.Count());

                // After Yes, only the question is shown, with no further message.
                Assert.Equal(new[] { "Do you wish to permanently delete REPORT information?" }, Ui.Answer(() => Ui.Click(main, "File/New/Report"), DialogResult.Yes));
            }

            using (var db = new SBRMEntities())
            {
                // Summing the counts checks that every report table is empty, while the 10 model
                // terms remain.
                Assert.Equal(0, db.Facts.Count() + db.Contexts.Count() + db.Units.Count() + db.Periods.Count() + db.Dimensions.Count() + db.UnitMeasures.Count());
                Assert.Equal(10, db.Terms.Count());
                // RESEED 1: the next key is 2.
                var unit = db.Units.Add(new Unit { UnitString = "iso4217:EUR" });
                db.SaveChanges();
                Assert.Equal(2, unit.ID);
            }
        }

        [Fact]
        public void NewModel_CancelLeavesTheData_YesWipesModelAndReportTables()
        {
            FillDatabase();
            // The highest rule ID is read before the wipe because Rules keep counting from it.
            long lastRule;
            using (var db = new SBRMEntities())
                lastRule = db.Rules.Max(x => x.ID);
            using (var main = Ui.Start())
            {
                // Cancel behaves like No here: one message, and the terms stay.
                Assert.Single(Ui.Answer(() => Ui.Click(main, "File/New/Model"), DialogResult.Cancel));
                using (var db = new SBRMEntities())
                    Assert.Equal(10, db.Terms.Count());

                Assert.Single(Ui.Answer(() => Ui.Click(main, "File/New/Model"), DialogResult.Yes));
            }

            using (var db = new SBRMEntities())
            {
                // Model and report tables are emptied together, but BaseInformation keeps its row.
                Assert.Equal(0, db.Terms.Count() + db.Labels.Count() + db.Associations.Count() + db.Structures.Count() + db.Rules.Count()
                    + db.Facts.Count() + db.Contexts.Count() + db.Units.Count() + db.Dimensions.Count());
                Assert.Single(db.BaseInformations);
                var term = db.Terms.Add(new Term { Category = 6, Prefix = "gbx", Name = "Cash" });
                var structure = db.Structures.Add(new Structure { Identifier = "S" });
                var association = db.Associations.Add(new Association { StructureType = 1, Structure = structure, Term = term, Term1 = term });
                var rule = db.Rules.Add(new Rule { Code = "R", RuleType = 1 });
                db.SaveChanges();
                // RESEED 1 gives 2, TRUNCATE restarts at 1, Rules (no reseed) go on counting.
                Assert.Equal(new[] { 2L, 1L, lastRule + 1 }, new[] { term.ID, association.ID, rule.ID });
            }
        }

        [Fact]
        public void SaveAsXBRL_WritesTheFilesIntoTheFolderChosenInTheDialog()
        {
            FillDatabase();
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own empty
            // folder.
            string folder = Path.Combine(TestEnvironment.AppData, "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string message = null;
            using (var main = Ui.Start())
            {
                // A dialog with message text is the result box and is closed with OK; any other
                // modal is taken to be the save dialog.
                Ui.OnModal(() => Ui.Click(main, "File/Save as XBRL"), dialog =>
                {
                    message = Ui.MessageText(dialog);
                    if (message != null)
                    {
                        dialog.DialogResult = DialogResult.OK;
                        return;
                    }

                    // Mono's SaveFileDialog: type the file name over the suggested one and press Save.
                    dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "test.xsd").Text = Path.Combine(folder, "mine.xsd");
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                });
            }

            Assert.Equal("Saved successfully!", message);
            // All eight files are expected; GetFiles returns them in no set order, so they are
            // sorted ordinally first.
            var expected = new[] { "ConsistencyRules-formula.xml", "RollForwardRules-formula.xml", "gbx-cal.xml", "gbx-def.xml", "gbx-lab.xml", "gbx-pre.xml", "gbx.xsd", "instance.xml" };
            Assert.Equal(expected, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
        }

        [Fact]
        public void LicenseAgreement_AndAbout_ShowTheAssemblyAttributes_AndCloseOnOK()
        {
            TestEnvironment.DeleteDatabase();
            Assembly assembly = typeof(global::LanvoZo.LanvoZo).Assembly;
            string copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            using (var main = Ui.Start())
            {
                Form shown = null;
                // Searches the whole control tree by name and requires exactly one match.
                Func<Form, string, string> text = (form, name) => form.Controls.Find(name, true).Single().Text;
                Ui.OnModal(() => Ui.Click(main, "Help/License Agreement"), dialog =>
                {
                    shown = dialog;
                    Assert.Equal("Garbebex License Agreement", dialog.Text);
                    Assert.Equal(copyright, text(dialog, "lblNotice"));
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                });
                // After OK the dialog must be of the expected form type and no longer visible.
                Assert.IsType<frmLicenseAgreement>(shown);
                Assert.False(shown.Visible);

                Ui.OnModal(() => Ui.Click(main, "Help/About"), dialog =>
                {
                    shown = dialog;
                    Assert.Equal("About LanvoZo", dialog.Text);
                    Assert.Equal("LanvoZo", text(dialog, "labelTitle"));
                    Assert.Equal("Version " + assembly.GetName().Version, text(dialog, "labelVersion"));
                    Assert.Equal(copyright, text(dialog, "labelCopyright"));
                    Assert.Equal("BRIVIVIK", text(dialog, "labelCompanyName"));
                    ((Button)dialog.Controls.Find("okButton", true).Single()).PerformClick();
                });
                Assert.IsType<AboutBox1>(shown);
                Assert.False(shown.Visible);
            }
        }

        [Fact]
        public void Exit_ClosesTheMainForm()
        {
            TestEnvironment.DeleteDatabase();
            using (var main = Ui.Start())
            {
                bool closed = false;
                // The handler is attached before the click so the close is observed.
                main.FormClosed += (s, e) => closed = true;
                Ui.Click(main, "File/Exit");
                Assert.True(closed);
            }
        }
    }
}
