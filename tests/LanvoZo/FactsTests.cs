/*
 * UI tests of the Facts screen. Each test opens "Edit/Facts" through the Ui helper, types, pastes
 * or deletes rows, then checks the saved facts through a fresh SBRMEntities. They show that facts
 * with an equal context or unit share one stored row. Editing one fact's period or dimensions
 * leaves the rows it shared with other facts unchanged. Refused input and dropped rows leave the
 * expected number of contexts and units. Terms come from ScreenTests.MakeTerms; terms[0] and
 * terms[1] read back as gbx:Assets and gbx:Cash.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garbebex.Data;
using Xunit;

namespace Garbebex.Tests.LanvoZo
{
    [Collection("Database")]
    [Trait("Category", "Database")]
    public class FactsTests
    {
        /// <summary>
        /// The entity in the "value | scheme" form that ReportingEntityAspect accepts and returns.
        /// </summary>
        private const string Entity = "12345678 | http://www.kvk.nl/kvk-id";

        /// <summary>
        /// Builds one space-joined line per fact for comparing against expected lists; a null
        /// Rounding or Sequence adds an empty piece, which is why one expected line ends in two
        /// spaces.
        /// </summary>
        private static string Describe(Fact f)
        {
            return string.Join(" ", f.Context.ReportingEntityAspect, f.Context.CalendarPeriodAspect, f.Term.GetQName(), f.FactValue, f.Unit.UnitString, f.Rounding, f.Sequence);
        }

        [Fact]
        public void NewRows_GetContextPeriodAndUnit_AreSaved_AndShareEqualContextsAndUnits()
        {
            var terms = ScreenTests.MakeTerms();
            using (var main = Ui.Start())
            {
                var view = Ui.View(Ui.Open(main, "Edit/Facts"));
                // A new row comes with a context that has a period and with a unit, so the aspect
                // columns can be typed into directly.
                view.AddNewRow();
                var fact = (Fact)view.GetRow(view.FocusedRowHandle);
                Assert.NotNull(fact.Context.Period);
                Assert.NotNull(fact.Unit);
                // Ui.Edit takes a row index followed by pairs of column name and value.
                Ui.Edit(view, 0, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[0].ID,
                    "FactValue", "1000", "Unit.UnitString", "iso4217:EUR", "Rounding", "0", "Sequence", 1);
                view.UpdateCurrentRow();
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[1].ID,
                    "FactValue", "400", "Unit.UnitString", "iso4217:EUR", "Rounding", "0", "Sequence", 2);
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-01-01/2024-12-31", "Concept", terms[1].ID,
                    "FactValue", "1.5", "Unit.UnitString", "iso4217:EUR/xbrli:shares", "Rounding", "2", "Sequence", 3);
                // Three rows give two contexts, two periods and two units: rows 0 and 1 share the
                // instant context and the EUR unit, while row 2 differs in both period and unit.
                using (var db = new SBRMEntities())
                    Assert.Equal(new[] { 2, 2, 2 }, new[] { db.Contexts.Count(), db.Periods.Count(), db.Units.Count() });

                // A saved fact's period edited: its own copy of the shared context, then the saved context equal to it.
                Ui.Edit(view, 1, "Context.CalendarPeriodAspect", "2024-01-01/2024-12-31");
                view.UpdateCurrentRow();

                // A second Facts screen, opened over the saved facts, takes a new one too.
                Ui.AddRow(Ui.View(Ui.Open(main, "Edit/Facts")), "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[0].ID,
                    "FactValue", "900", "Unit.UnitString", "iso4217:EUR", "Rounding", "0", "Sequence", 4);
            }

            using (var db = new SBRMEntities())
            {
                // Row 1 now reads the duration period, while row 0, which shared its context
                // before, keeps 2024-12-31.
                Assert.Equal(new[]
                {
                    Entity + " 2024-12-31 gbx:Assets 1000 iso4217:EUR 0 1",
                    Entity + " 2024-01-01/2024-12-31 gbx:Cash 400 iso4217:EUR 0 2",
                    Entity + " 2024-01-01/2024-12-31 gbx:Cash 1.5 iso4217:EUR/xbrli:shares 2 3",
                    Entity + " 2024-12-31 gbx:Assets 900 iso4217:EUR 0 4",
                }, db.Facts.OrderBy(x => x.ID).ToList().Select(Describe));
                Assert.Equal(new[] { 2, 2, 2 }, new[] { db.Contexts.Count(), db.Periods.Count(), db.Units.Count() });
            }
        }

        [Fact]
        public void SharedContextAndUnit_StayAsTheyWere_AfterAFactWithoutUnit_ACancelledNewRow_AndARefusedPeriod()
        {
            var terms = ScreenTests.MakeTerms();
            using (var main = Ui.Start())
            {
                var screen = Ui.Open(main, "Edit/Facts");
                var view = Ui.View(screen);
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[0].ID, "FactValue", "1000", "Unit.UnitString", "iso4217:EUR");
                // A fact with no unit, saved again with the next row.
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[1].ID, "FactValue", "yes");
                // Each row is focused before its detail grid gets a row, so the same dimension
                // pair is added to both facts.
                foreach (int row in new[] { 0, 1 })
                {
                    view.FocusedRowHandle = row;
                    Ui.AddRow(Ui.Detail(screen), "DimensionTerm", terms[2].ID, "MemberTerm", terms[3].ID);
                }

                // A period the row refuses, in the first of two facts that share a context: the row keeps a copy of it.
                Assert.ThrowsAny<Exception>(() => Ui.Edit(view, 0, "Context.CalendarPeriodAspect", "30.06.2024x"));
                view.UpdateCurrentRow();
                // A new row dropped again, then a period typed into a fact that shares its context.
                view.AddNewRow();
                // Index 2 is the row just added, since two facts exist; dropping it must leave no
                // extra rows behind.
                Ui.Delete(view, 2);
                // The final check shows only the first fact's period changed; the second keeps
                // 2024-12-31.
                Ui.Edit(view, 0, "Context.CalendarPeriodAspect", "2024-06-30");
                view.UpdateCurrentRow();

                // A term no longer there shows no text.
                ((Fact)view.GetRow(1)).Concept = 999;
                // The grid is the DataGridView in the first panel of the screen's SplitContainer;
                // the cell is found by the column whose Tag is the view's Concept column.
                var grid = ((SplitContainer)Ui.Grid(screen).Controls[0]).Panel1.Controls.OfType<DataGridView>().Single();
                Assert.Equal("", grid.Rows[1].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == view.Columns["Concept"]).FormattedValue);
            }

            using (var db = new SBRMEntities())
            {
                var facts = db.Facts.OrderBy(x => x.ID).ToList();
                Assert.Equal(new[] { "2024-06-30", "2024-12-31" }, facts.Select(f => f.Context.CalendarPeriodAspect));
                Assert.Null(facts[1].Unit);
                // One unit row, because the second fact has none.
                Assert.Equal(1, db.Units.Count());
                // The first context (no dimension) and the one with the dimension, the copy the refused period left, and the new period's.
                Assert.Equal(4, db.Contexts.Count());
            }
        }

        [Fact]
        public void Dimension_AddedInTheDetailGrid_GivesTheFactItsOwnContext_AndPastedQNameBecomesTheTerm()
        {
            var terms = ScreenTests.MakeTerms();
            using (var main = Ui.Start())
            {
                var screen = Ui.Open(main, "Edit/Facts");
                var view = Ui.View(screen);
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[0].ID, "FactValue", "1000", "Unit.UnitString", "iso4217:EUR");
                Ui.AddRow(view, "Context.ReportingEntityAspect", Entity, "Context.CalendarPeriodAspect", "2024-12-31", "Concept", terms[1].ID, "FactValue", "400", "Unit.UnitString", "iso4217:EUR");
                view.FocusedRowHandle = 0;
                // Only row 0 gets the dimension; row 1 keeps the dimensionless context.
                Ui.AddRow(Ui.Detail(screen), "DimensionTerm", terms[2].ID, "MemberTerm", terms[3].ID, "Sequence", 1);
                // Tab-separated fields in the column order entity, period, concept QName, value
                // and unit, ending in CRLF; the pasted QName must resolve to the Cash term.
                Clipboard.SetText(Entity + "\t2024-12-31\tgbx:Cash\t250\tiso4217:EUR\r\n");
                view.PasteFromClipboard();
                // Deleting the 400 row leaves the pasted fact as the second saved one, with empty
                // rounding and sequence in Describe.
                Ui.Delete(view, 1);
            }

            using (var db = new SBRMEntities())
            {
                var facts = db.Facts.OrderBy(x => x.ID).ToList();
                Assert.Equal(new[] { "gbx:SegmentAxis=gbx:RetailMember" }, facts[0].Context.Dimensions.Select(d => d.Term.GetQName() + "=" + d.Term1.GetQName()));
                Assert.Equal(new[] { "gbx:Assets", "gbx:Cash" }, facts.Select(f => f.Term.GetQName()));
                Assert.Equal(Entity + " 2024-12-31 gbx:Cash 250 iso4217:EUR  ", Describe(facts[1]));
                Assert.Empty(facts[1].Context.Dimensions);
                // Two contexts: row 0's context with the dimension, and the plain one that the
                // pasted fact shares.
                Assert.Equal(2, db.Contexts.Count());
            }
        }
    }
}
