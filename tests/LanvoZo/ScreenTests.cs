/*
 * Drives the program's edit screens as a user would, through the Ui helper, and checks the saved
 * rows through a fresh SBRMEntities context. Each test starts from a new database file, so row IDs
 * begin again and lookup values such as StructureID 1 point at rows the test itself made. A screen
 * is opened by its menu path and its grid view is edited cell by cell. Before each database check
 * the test leaves the edited row, either by UpdateCurrentRow or by focusing another row. Deletions
 * are checked once the main form is disposed.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Garbebex.Data;
using LanvoZo.Forms;
using Xunit;

namespace Garbebex.Tests.LanvoZo
{
    /// <summary>
    /// The Database collection turns off parallel runs, so tests that delete and recreate the one
    /// SQLite file in the shared temporary folder never overlap.
    /// </summary>
    [Collection("Database")]
    [Trait("Category", "Database")]
    public class ScreenTests
    {
        /// <summary>A fresh database with a structure and four terms: two concepts, a dimension and a member.</summary>
        internal static Term[] MakeTerms()
        {
            // Recreating the database restarts IDs, so the structure added below gets ID 1, which
            // the Associations and Rules tests pass as StructureID 1.
            TestEnvironment.FreshDatabase();
            using (var db = new SBRMEntities())
            {
                db.Structures.Add(new Structure { Identifier = "BalanceSheet", Title = "Balance sheet", Sequence = 1 });
                // The array keeps the added entities in this order; after SaveChanges their IDs
                // are set, and tests use terms[0].ID for Assets and terms[1].ID for Cash.
                var terms = new[]
                {
                    db.Terms.Add(new Term { Category = 6, Prefix = "gbx", Name = "Assets", StandardLabel = "Assets", DataType = 1, BalanceType = 1, PeriodType = 1 }),
                    db.Terms.Add(new Term { Category = 6, Prefix = "gbx", Name = "Cash", StandardLabel = "Cash", DataType = 1, BalanceType = 1, PeriodType = 1 }),
                    db.Terms.Add(new Term { Category = 2, Prefix = "gbx", Name = "SegmentAxis", StandardLabel = "Segment" }),
                    db.Terms.Add(new Term { Category = 3, Prefix = "gbx", Name = "RetailMember", StandardLabel = "Retail" }),
                };
                // Saved before returning so that each ID is assigned; the context is disposed at
                // return, and callers use only the ID of these entities.
                db.SaveChanges();
                return terms;
            }
        }

        [Fact]
        public void BaseInformation_SavesALeftRow_AndRefusesASecondLocalTaxonomy()
        {
            TestEnvironment.FreshDatabase();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Base Information"));
                // An empty list means the add showed no message box; the assertion below expects
                // Code 1 to read back as LOCAL and DefaultLanguage 1 as en-US.
                Assert.Empty(Ui.Answer(() => Ui.AddRow(view, "Code", 1L, "NamespacePrefix", "gbx", "NamespaceIdentifier", "http://example.com/gbx/", "DefaultLanguage", 1L)));
                using (var db = new SBRMEntities())
                {
                    var saved = db.BaseInformations.Single();
                    Assert.Equal(new object[] { "LOCAL", "gbx", "http://example.com/gbx/", "en-US" },
                        new object[] { saved.TaxonomyCode.Code, saved.NamespacePrefix, saved.NamespaceIdentifier, saved.Language.Code });
                }

                // The second row is added by hand rather than through AddRow, so it stays open
                // while the refused edit is checked.
                view.AddNewRow();
                int second = view.FocusedRowHandle;
                // Answer clicks OK on the box and returns its text; repeating Code 1 on a second
                // row is expected to bring up exactly this one message.
                Assert.Equal(new[] { "You can only have one LOCAL taxonomy" }, Ui.Answer(() => Ui.Edit(view, second, "Code", 1L)));
                Assert.Null(view.GetRowCellValue(second, view.Columns["Code"]));
                Ui.Edit(view, second, "Code", 2L, "NamespacePrefix", "ext");
                view.UpdateCurrentRow();
            }

            // Read after the main form is disposed: Code 2 was accepted where the repeated Code 1
            // was not, so the IDs in order give codes 1 and 2.
            using (var db = new SBRMEntities())
                Assert.Equal(new long?[] { 1, 2 }, db.BaseInformations.OrderBy(x => x.ID).Select(x => x.Code).ToArray());
        }

        [Fact]
        public void Terms_PastedRows_NameFollowsTheLabel_TypesOnlyForConcepts_AndDelete()
        {
            TestEnvironment.FreshDatabase();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Terms"));
                // Two tab-separated lines paste two rows; the test expects "Concept" to become
                // category 6 and "Member" category 3, and the name to be built from the label, so
                // "net profit (loss)" gives NetProfitLoss.
                Clipboard.SetText("Concept\tnet profit (loss)\tgbx\r\nMember\tRetail\tgbx\r\n");
                view.PasteFromClipboard();
                using (var db = new SBRMEntities())
                    Assert.Equal(new[] { "6 gbx:NetProfitLoss", "3 gbx:Retail" }, db.Terms.OrderBy(x => x.ID).ToList().Select(x => x.Category + " " + x.GetQName()));

                // These columns are expected to be editable only while the focused row has
                // category 6, the concept category; row 1 is the pasted member.
                var typeColumns = new[] { "DataType", "BalanceType", "PeriodType" }.Select(x => view.Columns[x]).ToList();
                view.FocusedRowHandle = 1;
                Assert.All(typeColumns, c => Assert.False(c.OptionsColumn.AllowEdit));
                view.FocusedRowHandle = 0;
                Assert.All(typeColumns, c => Assert.True(c.OptionsColumn.AllowEdit));
                // A cleared label clears the name.
                Ui.Edit(view, 0, "StandardLabel", null);
                // The name becomes an empty string, not null.
                Assert.Equal("", view.GetRowCellValue(0, view.Columns["Name"]));
                // The type values can be set here because the row is a concept; "total current
                // assets" gives the name TotalCurrentAssets.
                Ui.Edit(view, 0, "StandardLabel", "total current assets", "DataType", 1L, "BalanceType", 1L, "PeriodType", 1L);
                Assert.Equal("TotalCurrentAssets", view.GetRowCellValue(0, view.Columns["Name"]));
                // Moving the row to category 5 locks the type columns and clears their values, so
                // after the row returns to 6 they are set again below.
                Ui.Edit(view, 0, "Category", 5L);
                Assert.All(typeColumns, c => Assert.False(c.OptionsColumn.AllowEdit));
                Assert.All(typeColumns, c => Assert.Null(view.GetRowCellValue(0, c)));
                Ui.Edit(view, 0, "Category", 6L);
                Assert.All(typeColumns, c => Assert.True(c.OptionsColumn.AllowEdit));
                Ui.Edit(view, 0, "DataType", 1L, "BalanceType", 2L, "PeriodType", 2L);
                // Focusing row 1 leaves row 0, so its edits are saved before the query.
                view.FocusedRowHandle = 1;
                using (var db = new SBRMEntities())
                {
                    var term = db.Terms.OrderBy(x => x.ID).First();
                    // The test expects BalanceType 2 to read as credit, PeriodType 2 as duration
                    // and DataType 1 as xbrli:monetaryItemType, and the label to keep its raw text
                    // while Name is derived from it.
                    Assert.Equal(new object[] { "TotalCurrentAssets", "total current assets", "credit", "duration", "xbrli:monetaryItemType" },
                        new object[] { term.Name, term.StandardLabel, term.BalanceType1.Value, term.CalendarPeriodType.Value, term.DataType1.TechnicalDataType });
                }

                // Removes the member row; RowCount counts rows until GetRow returns null, so one
                // row is left.
                Ui.Delete(view, 1);
                Assert.Equal(1, Ui.RowCount(view));
            }

            using (var db = new SBRMEntities())
                Assert.Equal("TotalCurrentAssets", db.Terms.Single().Name);
        }

        [Fact]
        public void Labels_AddEditDelete()
        {
            var terms = MakeTerms();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Labels"));
                // terms[1] is Cash; the assertion below expects Language 3 to read as Dutch and
                // LabelRole 2 as periodStartLabel.
                int row = Ui.AddRow(view, "Term", terms[1].ID, "Language", 3L, "LabelRole", 2L, "Label1", "Liquide middelen");
                Ui.Edit(view, row, "Label1", "Liquide middelen begin");
                view.UpdateCurrentRow();
                using (var db = new SBRMEntities())
                {
                    var label = db.Labels.Single();
                    Assert.Equal(new[] { "gbx:Cash", "Dutch", "periodStartLabel", "Liquide middelen begin" },
                        new[] { label.Term1.GetQName(), label.Language1.Language1, label.Role.Name, label.Label1 });
                }

                Ui.Delete(view, row);
            }

            using (var db = new SBRMEntities())
                Assert.Empty(db.Labels);
        }

        [Fact]
        public void Structures_AddEditDelete()
        {
            TestEnvironment.FreshDatabase();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Structures"));
                // Sequence is given as text; the saved rows print it as 1 and 2 below.
                Ui.AddRow(view, "Identifier", "BalanceSheet", "Title", "Balance sheet", "Sequence", "1");
                Ui.AddRow(view, "Identifier", "IncomeStatement", "Title", "Income statement", "Sequence", "2");
                Ui.Edit(view, 0, "Title", "Statement of financial position");
                view.FocusedRowHandle = 1;
                using (var db = new SBRMEntities())
                    Assert.Equal(new[] { "BalanceSheet Statement of financial position 1", "IncomeStatement Income statement 2" },
                        db.Structures.OrderBy(x => x.ID).ToList().Select(x => x.Identifier + " " + x.Title + " " + x.Sequence));

                Ui.Delete(view, 0);
            }

            using (var db = new SBRMEntities())
                Assert.Equal("IncomeStatement", db.Structures.Single().Identifier);
        }

        [Fact]
        public void Associations_AddEditDelete()
        {
            var terms = MakeTerms();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Associations"));
                // StructureID 1 is the BalanceSheet structure made by MakeTerms, and the parent
                // and child are Assets and Cash; AssociationRole 2 is expected to read back as the
                // summation-item arcrole and PreferredLabelRole 4 as totalLabel.
                int row = Ui.AddRow(view, "StructureType", 2L, "StructureID", 1L, "ParentTerm", terms[0].ID, "ChildTerm", terms[1].ID,
                    "AssociationRole", 2L, "PreferredLabelRole", 4L, "CalculationPolarity", 1L, "Sequence", 3);
                // Changing the polarity from 1 to 2 is expected to give the description "-1".
                Ui.Edit(view, row, "CalculationPolarity", 2L);
                view.UpdateCurrentRow();
                using (var db = new SBRMEntities())
                {
                    var a = db.Associations.Single();
                    Assert.Equal(new object[] { 2L, "BalanceSheet", "Assets", "Cash", "http://www.xbrl.org/2003/arcrole/summation-item", "totalLabel", "-1", 3 },
                        new object[] { a.StructureType, a.Structure.Identifier, a.Term.Name, a.Term1.Name, a.AssociationArcrole.Arcrole, a.Role.Name, a.CalculationPolarity1.Description, a.Sequence });
                }

                Ui.Delete(view, row);
            }

            using (var db = new SBRMEntities())
                Assert.Empty(db.Associations);
        }

        [Fact]
        public void Rules_BothMenuItemsOpenRules_AddWithVariable_EditDelete()
        {
            var terms = MakeTerms();
            using (var main = Ui.Start())
            {
                // Each Rules menu item must open one new frmRules; Ui.Open fails unless exactly
                // one new MDI child appears.
                Assert.IsType<frmRules>(Ui.Open(main, "Edit/Rules/Roll Forward"));
                var screen = Ui.Open(main, "Edit/Rules/Consistency");
                Assert.IsType<frmRules>(screen);
                var view = Ui.View(screen);
                int row = Ui.AddRow(view, "RuleType", 1L, "Code", "CR1", "StructureID", 1L, "TermID", terms[0].ID, "RuleText", "$Assets = $Cash");
                // The rule row is focused before the detail edit, and the assertion below expects
                // the variable added there to belong to this rule.
                view.FocusedRowHandle = row;
                var detail = Ui.Detail(screen);
                Ui.AddRow(detail, "TermID", terms[1].ID);
                Ui.Edit(view, row, "RuleText", "$Assets >= $Cash");
                view.UpdateCurrentRow();
                using (var db = new SBRMEntities())
                {
                    var rule = db.Rules.Single();
                    Assert.Equal(new[] { "Consistency", "CR1", "BalanceSheet", "Assets", "$Assets >= $Cash", "Cash" },
                        new[] { rule.RuleType1.Value, rule.Code, rule.Structure.Identifier, rule.Term.Name, rule.RuleText, rule.RuleVariables.Single().Term.Name });
                }

                // Deleting the variable leaves the rule in place; the database is checked before
                // the rule itself is deleted.
                Ui.Delete(detail, 0);
                using (var db = new SBRMEntities())
                    Assert.Empty(db.RuleVariables);
                Ui.Delete(view, row);
            }

            using (var db = new SBRMEntities())
                Assert.Empty(db.Rules);
        }
    }
}
