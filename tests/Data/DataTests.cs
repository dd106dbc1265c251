/*
 * Tests for the data layer. The first test saves a fact with its context, period, two dimensions
 * and a divide unit, then reads it back through a new SBRMEntities, so navigations and aspect
 * strings are rebuilt from stored rows. The second checks that UnitString comes back unchanged
 * when the first measure has no prefix. The third builds contexts in memory and checks Copy,
 * Equals, GetContextIDString and the aspect setters. The "Database" collection stops xUnit from
 * running these tests in parallel with other classes that share the database.
 */
using System;
using System.Linq;
using Garbebex.Data;
using Xunit;

namespace Garbebex.Tests.Data
{
    [Collection("Database")]
    [Trait("Category", "Database")]
    public class DataTests
    {
        [Fact]
        public void Fact_WithContextDimensionsAndDivideUnit_IsReadBackWithNavigations()
        {
            // The Single() call in the read-back block needs the Facts table to hold only the fact
            // saved here.
            TestEnvironment.FreshDatabase();
            using (var db = new SBRMEntities())
            {
                // Category 6 is the concept category (ReportElementCategories row 6 is "Concept"
                // in MenuTests), and 2 and 3 mark the axes and their members; DataType 1 reads
                // back as "Monetary".
                var concept = new Term { Category = 6, Prefix = "gb", Name = "Revenue", DataType = 1 };
                var dim1 = new Term { Category = 2, Prefix = "gb", Name = "SegmentAxis" };
                var mem1 = new Term { Category = 3, Prefix = "gb", Name = "North" };
                var dim2 = new Term { Category = 2, Prefix = "gb", Name = "ScenarioAxis" };
                var mem2 = new Term { Category = 3, Prefix = "gb", Name = "Actual" };
                db.Terms.AddRange(new[] { concept, dim1, mem1, dim2, mem2 });
                // The read-back joins these two values as "value | schema" in
                // ReportingEntityAspect.
                var context = new Context { EntitySchema = "http://www.kvk.nl/kvk-id", EntityValue = "123" };
                // PeriodType 2 with a start and an end date reads back as "start/end"; the
                // in-memory test shows that a single date gives type 1.
                context.Period = new Period { PeriodType = 2, StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 12, 31) };
                // Term is the axis and Term1 is the member; Sequence fixes the order in which the
                // pairs are compared after reading back.
                context.AddDimension(new Dimension { Term = dim1, Term1 = mem1, Sequence = 1 });
                context.AddDimension(new Dimension { Term = dim2, Term1 = mem2, Sequence = 2 });
                // The slash makes the stored unit type "Divide", which is checked through
                // UnitType1 after reading back.
                var unit = new Unit { UnitString = "iso4217:EUR/shares" };
                // Only the fact is added to Facts; its context, period, dimensions and unit reach
                // the database through its navigations.
                db.Facts.Add(new Fact { Context = context, Term = concept, Unit = unit, FactId = "F1", FactValue = "12.5", Rounding = "2", Sequence = 1 });
                db.SaveChanges();
            }

            // A second SBRMEntities instance, so every value below is materialised from the
            // database and not taken from the objects built above.
            using (var db = new SBRMEntities())
            {
                var fact = db.Facts.Single();
                Assert.Equal("gb:Revenue", fact.Term.GetQName());
                Assert.Equal("Monetary", fact.Term.DataType1.FriendlyDataType);
                Assert.Equal("12.5", fact.FactValue);
                Assert.Equal("2024-01-01/2024-12-31", fact.Context.CalendarPeriodAspect);
                Assert.Equal("123 | http://www.kvk.nl/kvk-id", fact.Context.ReportingEntityAspect);
                var pairs = fact.Context.Dimensions.OrderBy(d => d.Sequence).Select(d => d.Term.Name + "=" + d.Term1.Name);
                Assert.Equal(new[] { "SegmentAxis=North", "ScenarioAxis=Actual" }, pairs);
                Assert.Equal("iso4217:EUR/shares", fact.Unit.UnitString);
                Assert.Equal("Divide", fact.Unit.UnitType1.Value);
                // Assert.Same shows identity resolution: the fact reached through Term.Facts is
                // the same tracked object as the one queried.
                Assert.Same(fact, fact.Term.Facts.Single());
            }
        }

        [Fact]
        public void UnitString_TakesBackWhatItGives_ForAFirstMeasureWithoutPrefix()
        {
            // Each string starts with the bare measure "pure" and must survive being parsed into
            // the unit and formatted back.
            foreach (string text in new[] { "pure*iso4217:EUR", "pure/xbrli:shares" })
                Assert.Equal(text, new Unit { UnitString = text }.UnitString);
        }

        /// <summary>
        /// Builds an instant context with the dimensions 1=2 and 3=4; the entity setter splits on "
        /// | " into EntityValue and EntitySchema, as the next test checks.
        /// </summary>
        private static Context MakeContext()
        {
            // Period exists before CalendarPeriodAspect is set, because that setter writes its
            // type and dates into this object.
            var context = new Context { Period = new Period() };
            context.ReportingEntityAspect = "123 | http://scheme";
            context.CalendarPeriodAspect = "2024-12-31";
            context.AddDimension(new Dimension { DimensionTerm = 1, MemberTerm = 2 });
            context.AddDimension(new Dimension { DimensionTerm = 3, MemberTerm = 4 });
            return context;
        }

        [Fact]
        public void Context_CopyEqualityIdAndAspects()
        {
            var context = MakeContext();
            Assert.Equal(1, context.Period.PeriodType);
            Assert.Equal("2024-12-31", context.CalendarPeriodAspect);
            Assert.Equal("123", context.EntityValue);
            Assert.Equal("http://scheme", context.EntitySchema);

            // The copy gets its own Period, and each copied dimension points back to the copy, yet
            // it still equals the original and yields the same ID string.
            var copy = context.Copy();
            Assert.NotSame(context.Period, copy.Period);
            Assert.All(copy.Dimensions, d => Assert.Same(copy, d.Context));
            Assert.True(copy.Equals(context));
            Assert.Equal(context.GetContextIDString(), copy.GetContextIDString());
            // The ID must start with a letter or underscore and continue only with letters,
            // digits, '_', '.' or '-'.
            Assert.Matches("^[A-Za-z_][A-Za-z0-9_.-]*$", copy.GetContextIDString());

            // Dimensions in another order are the same context.
            var reordered = new Context { Period = new Period(), ReportingEntityAspect = "123 | http://scheme", CalendarPeriodAspect = "2024-12-31" };
            reordered.AddDimension(new Dimension { DimensionTerm = 3, MemberTerm = 4 });
            reordered.AddDimension(new Dimension { DimensionTerm = 1, MemberTerm = 2 });
            Assert.True(reordered.Equals(context));

            // An empty period string leaves the period as it was.
            copy.CalendarPeriodAspect = "";
            Assert.Equal("2024-12-31", copy.CalendarPeriodAspect);
            // A range turns the copy into type 2 ending 2024-12-31, while the original still reads
            // the single date, so Copy did not share the Period.
            copy.CalendarPeriodAspect = "2024-01-01/2024-12-31";
            Assert.Equal(2, copy.Period.PeriodType);
            Assert.Equal(new DateTime(2024, 12, 31), copy.Period.EndDate);
            Assert.Equal("2024-12-31", context.CalendarPeriodAspect);
            Assert.False(copy.Equals(context));
            Assert.NotEqual(context.GetContextIDString(), copy.GetContextIDString());

            var other = MakeContext();
            // With only a value given, the schema already held is kept.
            other.ReportingEntityAspect = "456";
            Assert.Equal("456 | http://scheme", other.ReportingEntityAspect);
            Assert.False(other.Equals(context));
            other = MakeContext();
            // Changing one member breaks equality, so Equals compares members and not just the
            // dimension count.
            other.Dimensions.First().MemberTerm = 5;
            Assert.False(other.Equals(context));
        }
    }
}
