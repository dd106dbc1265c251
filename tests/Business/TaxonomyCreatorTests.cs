/*
 * Fills a fresh database with one small taxonomy, runs TaxonomyCreator into an export folder and
 * reads back every file it writes. Each check compares what was entered with the schema elements,
 * role types, linkbase arcs, labels, formula rules and instance in those files. The helpers
 * flatten elements to '|'-joined strings that ignore namespaces, so each assertion compares plain
 * lists. The Database collection keeps xUnit from running this test in parallel with others in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garbebex.Business;
using Garbebex.Data;
using Xunit;

namespace Garbebex.Tests.Business
{
    [Collection("Database")]
    [Trait("Category", "Database")]
    public class TaxonomyCreatorTests
    {
        /// <summary>
        /// Namespace identifier stored in BaseInformation; the expected role URIs are built from it
        /// with role/ appended.
        /// </summary>
        private const string Ns = "http://example.com/gbx/";

        private static void FillDatabase()
        {
            TestEnvironment.FreshDatabase();
            using (var db = new SBRMEntities())
            {
                db.BaseInformations.Add(new BaseInformation { Code = 1, NamespacePrefix = "gbx", NamespaceIdentifier = Ns, DefaultLanguage = 1 });
                // Each term gets the gbx prefix, and its Category decides its kind: the schema
                // assertion below expects 1 as a hypercube, 2 as a dimension, 3 as a domain member
                // and 6 as a plain item.
                Func<long, string, string, Term> term = (category, name, label) =>
                    db.Terms.Add(new Term { Category = category, Prefix = "gbx", Name = name, StandardLabel = label });
                Term table = term(1, "CashTable", "Cash table");
                Term axis = term(2, "SegmentAxis", "Segment");
                Term retail = term(3, "RetailMember", "Retail");
                Term assets = term(6, "Assets", "Assets");
                Term cash = term(6, "Cash", "Cash");
                Term receivables = term(6, "Receivables", "Receivables");
                Term increase = term(6, "Increase", "Increase");
                Term decrease = term(6, "Decrease", "Decrease");
                Term eps = term(6, "EarningsPerShare", "EPS");
                // Same Name as cash but the ext prefix, so it is expected with its own element id
                // ext_Cash and locator loc_ext_Cash; with no types set, it should come out as a
                // string item with a duration period and no balance.
                Term otherCash = db.Terms.Add(new Term { Category = 6, Prefix = "ext", Name = "Cash", StandardLabel = "Other cash" });
                foreach (Term t in new[] { assets, cash, receivables })
                {
                    // DataType 1, BalanceType 1 and PeriodType 1 are expected in the schema as
                    // monetaryItemType, debit and instant.
                    t.DataType = 1; t.BalanceType = 1; t.PeriodType = 1;
                }
                // PeriodType 2 gives duration and BalanceType 2 gives credit; eps's DataType 10
                // gives num:perShareItemType with no balance.
                increase.DataType = 1; increase.BalanceType = 1; increase.PeriodType = 2;
                decrease.DataType = 1; decrease.BalanceType = 2; decrease.PeriodType = 2;
                eps.DataType = 10; eps.PeriodType = 2;
                Structure balance = db.Structures.Add(new Structure { Identifier = "BalanceSheet", Title = "Balance sheet", Sequence = 1 });
                Structure cashFlow = db.Structures.Add(new Structure { Identifier = "CashFlow", Title = "Cash flow", Sequence = 2 });
                // StructureType picks the linkbase: 1 presentation, 2 calculation, 3 definition.
                // In the expected arcs, AssociationRole 1 is parent-child and 2 summation-item.
                // Label roles 2, 4 and 5 become periodStartLabel, totalLabel and periodEndLabel.
                // Polarity 1 and 2 become weights 1 and -1, and Sequence becomes order.
                Action<long, Structure, Term, Term, long, long?, long?, int?> link = (type, s, parent, child, arcrole, labelRole, polarity, sequence) =>
                    db.Associations.Add(new Association { StructureType = type, Structure = s, Term = parent, Term1 = child, AssociationRole = arcrole,
                        PreferredLabelRole = labelRole, CalculationPolarity = polarity, Sequence = sequence });
                link(1, balance, assets, cash, 1, null, null, 1);
                link(1, balance, assets, receivables, 1, 4, null, 2);
                link(1, cashFlow, cash, increase, 1, 2, null, 3);
                link(1, cashFlow, cash, decrease, 1, 5, null, 4);
                link(1, balance, assets, otherCash, 1, null, null, 3);
                link(2, balance, assets, cash, 2, null, 1, 1);
                link(2, balance, assets, receivables, 2, null, 2, 2);
                // Roles 5, 6 and 9 are expected as hypercube-dimension, dimension-domain and
                // dimension-default; the same axis and member pair is linked twice, under two
                // roles.
                link(3, cashFlow, table, axis, 5, null, null, 1);
                link(3, cashFlow, axis, retail, 6, null, null, 2);
                link(3, cashFlow, axis, retail, 9, null, null, 3);
                // Role 3 is the all arc from the primary item to the table; its null Sequence is
                // expected to leave the order attribute out.
                link(3, cashFlow, cash, table, 3, null, null, null);
                // Language 1 is expected as en-US and 3 as nl-NL; LabelRole 1 as the standard
                // label role and 2 as periodStartLabel.
                db.Labels.Add(new Label { Term1 = cash, Language = 1, LabelRole = 1, Label1 = "Cash and cash equivalents" });
                db.Labels.Add(new Label { Term1 = cash, Language = 3, LabelRole = 1, Label1 = "Liquide middelen" });
                db.Labels.Add(new Label { Term1 = cash, Language = 3, LabelRole = 2, Label1 = "Liquide middelen begin" });
                // RuleType 1 goes to ConsistencyRules-formula.xml and 3 to
                // RollForwardRules-formula.xml; the order RuleVariables are added in becomes the
                // variableArc order.
                Rule consistency = db.Rules.Add(new Rule { Code = "CR1", RuleText = "$Assets = $Cash + $Receivables", RuleType = 1, Structure = balance, Term = assets });
                consistency.RuleVariables.Add(new RuleVariable { Term = cash });
                consistency.RuleVariables.Add(new RuleVariable { Term = receivables });
                Rule rollForward = db.Rules.Add(new Rule { Code = "RF1", RuleText = "$CashEnd = $CashStart + $Increase - $Decrease", RuleType = 3, Structure = cashFlow, Term = cash });
                foreach (Term t in new[] { cash, increase, decrease })
                    rollForward.RuleVariables.Add(new RuleVariable { Term = t });
                // Its text has "= =" and does not parse, so the roll-forward file is expected to
                // hold RF1 alone.
                db.Rules.Add(new Rule { Code = "RF2", RuleText = "$CashEnd = = $CashStart", RuleType = 3, Structure = cashFlow, Term = cash });
                // An instant context with one dimension, whose axis and member are expected as the
                // instance's only explicitMember.
                var instant = new Context { EntitySchema = "http://www.kvk.nl/kvk-id", EntityValue = "12345678",
                    Period = new Period { PeriodType = 1, StartDate = new DateTime(2023, 12, 31) } };
                instant.AddDimension(new Dimension { Term = axis, Term1 = retail, Sequence = 1 });
                // A duration context for the same entity; the instance should give it a start and
                // an end date after the instant's single date.
                var duration = new Context { EntitySchema = "http://www.kvk.nl/kvk-id", EntityValue = "12345678",
                    Period = new Period { PeriodType = 2, StartDate = new DateTime(2023, 1, 1), EndDate = new DateTime(2023, 12, 31) } };
                // One measure shared by both units: the per-share unit (UnitType 3) is expected as
                // a divide of it by shares, which gives the three measure elements EUR, EUR and
                // shares.
                var eur = new UnitMeasure { MeasureNamespace = "iso4217", MeasureValue = "EUR" };
                var euro = db.Units.Add(new Unit { UnitType = 1, UnitMeasure = eur });
                var perShare = db.Units.Add(new Unit { UnitType = 3, UnitMeasure = eur, UnitMeasure1 = new UnitMeasure { MeasureNamespace = "xbrli", MeasureValue = "shares" } });
                // Rounding becomes each fact's decimals; F1 uses the instant context while F2 and
                // F3 share the duration one, which the contextRef check at the end relies on.
                db.Facts.Add(new Fact { Context = instant, Term = cash, Unit = euro, FactId = "F1", FactValue = "1000", Rounding = "0" });
                db.Facts.Add(new Fact { Context = duration, Term = increase, Unit = euro, FactId = "F2", FactValue = "250", Rounding = "0" });
                db.Facts.Add(new Fact { Context = duration, Term = eps, Unit = perShare, FactId = "F3", FactValue = "1.25", Rounding = "2" });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Matches on local name only, so whatever prefixes the files use are ignored.
        /// </summary>
        private static IEnumerable<XElement> All(XDocument doc, string name)
        {
            return doc.Descendants().Where(e => e.Name.LocalName == name);
        }

        /// <summary>The named attributes of each element (any namespace), '|'-joined, "" for a missing one.</summary>
        private static List<string> Rows(XDocument doc, string name, params string[] attributes)
        {
            // A missing attribute casts to null and becomes "", so every column keeps its place.
            return All(doc, name).Select(e => string.Join("|", attributes.Select(a =>
                (string)e.Attributes().FirstOrDefault(x => x.Name.LocalName == a) ?? ""))).ToList();
        }

        /// <summary>Each arc as its link's role, then from, to, the end of its arcrole, order, preferredLabel, weight.</summary>
        private static List<string> Arcs(XDocument doc, string name)
        {
            // Each arc is copied into a one-element document so that Rows reads only that arc. The
            // role of its parent link comes first. The standard and taxonomy role prefixes are
            // cut, so only their last parts are compared.
            return All(doc, name).Select(e => (string)e.Parent.Attributes().Single(a => a.Name.LocalName == "role")
                + "|" + Rows(new XDocument(new XElement(e)), name, "from", "to", "arcrole", "order", "preferredLabel", "weight").Single())
                .Select(r => r.Replace(Ns + "role/", "").Replace("http://www.xbrl.org/2003/arcrole/", "").Replace("http://xbrl.org/int/dim/arcrole/", "")
                .Replace("http://www.xbrl.org/2003/role/", "")).ToList();
        }

        [Fact]
        public void CreateTaxonomy_WritesEveryFileWithWhatWasEntered()
        {
            FillDatabase();
            string folder = Path.Combine(TestEnvironment.AppData, "export");
            System.IO.Directory.CreateDirectory(folder);

            // Only the folder of this path shows in the result: the schema is expected as gbx.xsd,
            // after the namespace prefix, not as test.xsd.
            new TaxonomyCreator(new SBRMEntities()).CreateTaxonomy(folder + "/test.xsd");

            // Every file written parses as XML.
            Dictionary<string, XDocument> files = System.IO.Directory.GetFiles(folder).ToDictionary(Path.GetFileName, f => XDocument.Load(f));
            // Ordinal order, so capitals sort before lower case.
            Assert.Equal(new[] { "ConsistencyRules-formula.xml", "RollForwardRules-formula.xml", "gbx-cal.xml", "gbx-def.xml", "gbx-lab.xml", "gbx-pre.xml", "gbx.xsd", "instance.xml" },
                files.Keys.OrderBy(k => k, StringComparer.Ordinal));

            XDocument schema = files["gbx.xsd"];
            // Columns are id, name, abstract, substitutionGroup, type, periodType and balance;
            // table, axis and member are abstract.
            Assert.Equal(new[] {
                "ext_Cash|Cash|false|xbrli:item|xbrli:stringItemType|duration|",
                "gbx_Assets|Assets|false|xbrli:item|xbrli:monetaryItemType|instant|debit",
                "gbx_CashTable|CashTable|true|xbrldt:hypercubeItem|xbrli:stringItemType|duration|",
                "gbx_Cash|Cash|false|xbrli:item|xbrli:monetaryItemType|instant|debit",
                "gbx_Decrease|Decrease|false|xbrli:item|xbrli:monetaryItemType|duration|credit",
                "gbx_EarningsPerShare|EarningsPerShare|false|xbrli:item|num:perShareItemType|duration|",
                "gbx_Increase|Increase|false|xbrli:item|xbrli:monetaryItemType|duration|debit",
                "gbx_Receivables|Receivables|false|xbrli:item|xbrli:monetaryItemType|instant|debit",
                "gbx_RetailMember|RetailMember|true|xbrli:item|nonnum:domainItemType|duration|",
                "gbx_SegmentAxis|SegmentAxis|true|xbrldt:dimensionItem|xbrli:stringItemType|duration|" },
                Rows(schema, "element", "id", "name", "abstract", "substitutionGroup", "type", "periodType", "balance").OrderBy(r => r, StringComparer.Ordinal));
            // A role type's id is a Structure's Identifier and its roleURI is that Identifier
            // under the namespace's role/ path; its first child holds the Title.
            Assert.Equal(new[] { "BalanceSheet|" + Ns + "role/BalanceSheet|Balance sheet", "CashFlow|" + Ns + "role/CashFlow|Cash flow" },
                All(schema, "roleType").Select(e => Rows(new XDocument(new XElement(e)), "roleType", "id", "roleURI").Single() + "|" + e.Elements().First().Value));

            XDocument presentation = files["gbx-pre.xml"];
            // Terms of equal name and other prefix have their own locators; every period start/end arc goes into the second link.
            Assert.Equal(new[] { "BalanceSheet|loc_gbx_Assets|loc_gbx_Cash|parent-child|1||", "BalanceSheet|loc_gbx_Assets|loc_gbx_Receivables|parent-child|2|totalLabel|",
                "BalanceSheet|loc_gbx_Assets|loc_ext_Cash|parent-child|3||",
                "CashFlow|loc_gbx_Cash|loc_gbx_Increase|parent-child|3|periodStartLabel|", "CashFlow|loc_gbx_Cash|loc_gbx_Decrease|parent-child|4|periodEndLabel|" },
                Arcs(presentation, "presentationArc"));
            Assert.Contains("gbx.xsd#ext_Cash|loc_ext_Cash", Rows(presentation, "loc", "href", "label"));
            Assert.Equal(3, All(presentation, "presentationLink").Count());
            // Receivables has CalculationPolarity 2, so its weight is -1; neither arc has a
            // preferredLabel.
            Assert.Equal(new[] { "BalanceSheet|loc_gbx_Assets|loc_gbx_Cash|summation-item|1||1", "BalanceSheet|loc_gbx_Assets|loc_gbx_Receivables|summation-item|2||-1" },
                Arcs(files["gbx-cal.xml"], "calculationArc"));
            XDocument definition = files["gbx-def.xml"];
            Assert.Equal(new[] { "CashFlow|loc_gbx_Cash|loc_gbx_CashTable|all|||", "CashFlow|loc_gbx_CashTable|loc_gbx_SegmentAxis|hypercube-dimension|1||", "CashFlow|loc_gbx_SegmentAxis|loc_gbx_RetailMember|dimension-domain|2||",
                "CashFlow|loc_gbx_SegmentAxis|loc_gbx_RetailMember|dimension-default|3||" }, Arcs(definition, "definitionArc"));
            XElement all = All(definition, "definitionArc").Single(e => e.Attributes().Any(a => a.Value == "http://xbrl.org/int/dim/arcrole/all"));
            Assert.Null(all.Attribute("order"));
            Assert.Equal("segment", (string)all.Attribute(XName.Get("contextElement", "http://xbrl.org/2005/xbrldt")));
            Assert.Equal(2, All(definition, "definitionLink").Count());
            Assert.Contains("gbx.xsd#gbx_RetailMember|loc_gbx_RetailMember", Rows(definition, "loc", "href", "label"));

            List<string> labels = All(files["gbx-lab.xml"], "label").Select(e => Rows(new XDocument(new XElement(e)), "label", "lang", "role").Single() + "|" + e.Value).ToList();
            string standard = "http://www.xbrl.org/2003/role/label";
            foreach (string label in new[] { "en-US|" + standard + "|Cash", "en-US|" + standard + "|Cash table", "en-US|" + standard + "|Cash and cash equivalents",
                "nl-NL|" + standard + "|Liquide middelen", "nl-NL|http://www.xbrl.org/2003/role/periodStartLabel|Liquide middelen begin" })
                Assert.Contains(label, labels);
            // 13 is one label for each of the ten terms' StandardLabel plus the three Label rows;
            // Cash has both its StandardLabel and an en-US standard Label row.
            Assert.Equal(13, labels.Count);

            XDocument consistency = files["ConsistencyRules-formula.xml"];
            Assert.Equal(new[] { "CR1|$Assets = $Cash + $Receivables" }, Rows(consistency, "valueAssertion", "id", "test"));
            // Only the RuleVariables become variables, not the rule's own Term Assets, numbered
            // from 1 in the order they were added.
            Assert.Equal(new[] { "Cash|1", "Receivables|2" }, Rows(consistency, "variableArc", "name", "order"));
            Assert.Equal(new[] { "gbx:Cash", "gbx:Receivables" }, All(consistency, "qname").Select(e => e.Value));
            XDocument rollForward = files["RollForwardRules-formula.xml"];
            Assert.Equal(new[] { "RF1|$CashEnd = $CashStart + $Increase - $Decrease|" + Ns + "role/CashFlow" },
                All(rollForward, "valueAssertion").Select(e => Rows(new XDocument(new XElement(e)), "valueAssertion", "id", "test").Single() + "|" + (string)e.Parent.Attributes().Single(a => a.Name.LocalName == "role")));
            // Four variable names but three qnames: the rule's Term Cash is expected to give both
            // CashEnd and CashStart.
            Assert.Equal(new[] { "CashEnd", "CashStart", "Increase", "Decrease" }, Rows(rollForward, "variableArc", "name"));
            Assert.Equal(new[] { "gbx:Cash", "gbx:Increase", "gbx:Decrease" }, All(rollForward, "qname").Select(e => e.Value));
            // The period boundaries are expected as instantDuration elements that name the
            // Increase variable.
            Assert.Equal(new[] { "start|Increase", "end|Increase" }, Rows(rollForward, "instantDuration", "boundary", "variable"));

            XDocument instance = files["instance.xml"];
            Assert.Equal(new[] { "ConsistencyRules-formula.xml", "RollForwardRules-formula.xml" }, Rows(instance, "linkbaseRef", "href"));
            Assert.Equal(new[] { "gbx:SegmentAxis|gbx:RetailMember" }, All(instance, "explicitMember").Select(e => (string)e.Attribute("dimension") + "|" + e.Value));
            Assert.Equal(new[] { "http://www.kvk.nl/kvk-id|12345678", "http://www.kvk.nl/kvk-id|12345678" }, All(instance, "identifier").Select(e => (string)e.Attribute("scheme") + "|" + e.Value));
            // The instant gives one date and the duration gives two, in context order.
            Assert.Equal(new[] { "2023-12-31", "2023-01-01", "2023-12-31" }, All(instance, "period").SelectMany(e => e.Elements()).Select(e => e.Value));
            Assert.Equal(new[] { "iso4217:EUR", "iso4217:EUR", "xbrli:shares" }, All(instance, "measure").Select(e => e.Value));
            Assert.Single(All(instance, "divide"));
            List<string> contextIds = Rows(instance, "context", "id"), unitIds = Rows(instance, "unit", "id");
            List<XElement> facts = instance.Root.Elements().Where(e => e.Name.NamespaceName == Ns).ToList();
            Assert.Equal(new[] { "Cash|F1|0|1000", "Increase|F2|0|250", "EarningsPerShare|F3|2|1.25" },
                facts.Select(e => e.Name.LocalName + "|" + (string)e.Attribute("id") + "|" + (string)e.Attribute("decimals") + "|" + e.Value));
            // F2 and F3 share one duration Context and so one context id; the instant's id comes
            // first.
            Assert.Equal(new[] { contextIds[0], contextIds[1], contextIds[1] }, facts.Select(e => (string)e.Attribute("contextRef")));
            // F1 and F2 share the euro Unit; F3 uses the per-share unit, the second one written.
            Assert.Equal(new[] { unitIds[0], unitIds[0], unitIds[1] }, facts.Select(e => (string)e.Attribute("unitRef")));
        }
    }
}
