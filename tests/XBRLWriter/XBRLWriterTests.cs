using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garbebex.XBRLWriter;
using Xunit;

// Namespace Garbebex.Tests, not Garbebex.Tests.XBRLWriter: that would hide Garbebex.XBRLWriter
// from every Garbebex.Tests.* file that writes XBRLWriter.X.
namespace Garbebex.Tests
{
    public class XBRLWriterTests
    {
        private const string Ns = "http://example.com/tax/";
        private static readonly XNamespace L = "http://www.xbrl.org/2003/linkbase", X = "http://www.w3.org/1999/xlink",
            I = "http://www.xbrl.org/2003/instance", Xsd = "http://www.w3.org/2001/XMLSchema",
            Di = "http://xbrl.org/2006/xbrldi", G = "http://xbrl.org/2008/generic", Va = "http://xbrl.org/2008/assertion/value",
            V = "http://xbrl.org/2008/variable", Cf = "http://xbrl.org/2008/filter/concept", Pf = "http://xbrl.org/2008/filter/period",
            T = Ns;

        private static string A(XElement e, XName n) => (string)e.Attribute(n);

        [Fact]
        public void InstanceParsesWithContextsUnitsFactsAndFormulaLinkbaseRef()
        {
            var members = new List<ExplicitMember> { new ExplicitMember("t:RegionAxis", "t:NorthMember") };
            var contexts = new List<Context> {
                new Context("I2020", "http://scheme", "ACME & Co", new Period(true, "2020-12-31", ""), members),
                new Context("D2020", "http://scheme", "ACME", new Period(false, "2020-01-01", "2020-12-31"), new List<ExplicitMember>()) };
            var units = new List<Unit> { new Unit("EUR", (long)UnitType.SingleMeasure, "iso4217:EUR", null),
                new Unit("EURPerShare", (long)UnitType.DivideMeasure, "iso4217:EUR", "xbrli:shares") };
            var facts = new List<Fact> { new Fact("t:Cash", "f1", "I2020", "EUR", "INF", "100"),
                new Fact("t:Note", "", "D2020", "", null, "A & <B>") };
            var refs = new List<LinkbaseRef> { new LinkbaseRef("ConsistencyRules-formula.xml", "Consistency rules", null) };

            var doc = XDocument.Parse(new XBRLInstance("t", Ns, "t.xsd", refs, contexts, units, facts).ToString());

            var lbRef = doc.Root.Element(L + "linkbaseRef");
            Assert.Equal("ConsistencyRules-formula.xml", A(lbRef, X + "href"));
            Assert.Equal("Consistency rules", A(lbRef, X + "title"));
            Assert.Null(lbRef.Attribute(X + "role"));

            var ctx = doc.Root.Elements(I + "context").ToList();
            Assert.Equal(new[] { "I2020", "D2020" }, ctx.Select(c => A(c, "id")));
            var identifier = ctx[0].Element(I + "entity").Element(I + "identifier");
            Assert.Equal("http://scheme", A(identifier, "scheme"));
            Assert.Equal("ACME & Co", identifier.Value);
            var member = ctx[0].Element(I + "entity").Element(I + "segment").Element(Di + "explicitMember");
            Assert.Equal("t:RegionAxis", A(member, "dimension"));
            Assert.Equal("t:NorthMember", member.Value);
            Assert.Null(ctx[1].Element(I + "entity").Element(I + "segment"));
            Assert.Equal("2020-12-31", ctx[0].Element(I + "period").Element(I + "instant").Value);
            Assert.Null(ctx[0].Element(I + "period").Element(I + "startDate"));
            Assert.Equal("2020-01-01", ctx[1].Element(I + "period").Element(I + "startDate").Value);
            Assert.Equal("2020-12-31", ctx[1].Element(I + "period").Element(I + "endDate").Value);
            Assert.Null(ctx[1].Element(I + "period").Element(I + "instant"));

            var u = doc.Root.Elements(I + "unit").ToList();
            Assert.Equal("iso4217:EUR", u[0].Element(I + "measure").Value);
            Assert.Null(u[0].Element(I + "divide"));
            var divide = u[1].Element(I + "divide");
            Assert.Equal("iso4217:EUR", divide.Element(I + "unitNumerator").Element(I + "measure").Value);
            Assert.Equal("xbrli:shares", divide.Element(I + "unitDenominator").Element(I + "measure").Value);
            Assert.Equal(I, divide.GetNamespaceOfPrefix("xbrli"));

            var cash = doc.Root.Element(T + "Cash");
            Assert.Equal(new[] { "f1", "I2020", "EUR", "INF", "100" },
                new[] { A(cash, "id"), A(cash, "contextRef"), A(cash, "unitRef"), A(cash, "decimals"), cash.Value });
            var note = doc.Root.Element(T + "Note");
            Assert.Null(note.Attribute("id"));
            Assert.Null(note.Attribute("unitRef"));
            Assert.Null(note.Attribute("decimals"));
            Assert.Equal("A & <B>", note.Value);
        }

        [Fact]
        public void RoleUrisAreNamespacePlusRolePlusIdentifierEverywhere()
        {
            var empty = new List<Locator>();
            foreach (var ns in new[] { Ns, "http://example.com/tax" })
            {
                string expected = ns == Ns ? "http://example.com/tax/role/BS" : "http://example.com/role/BS";
                var roleRef = XElement.Parse(Wrap(new RoleRef("t.xsd", ns, "BS").ToString()));
                var roleType = XElement.Parse(Wrap(new NetworkRole(ns, "BS", "x").ToString()));
                var link = XElement.Parse(Wrap(new AssociationLink("presentationLink", ns, "BS", empty, new List<Arc>()).ToString()));
                var formula = XElement.Parse(Wrap(new FormulaLink(ns, "BS", "R1", "true()", new List<FormulaVariableArc>(),
                    new List<FormulaFactVariable>(), new List<FormulaVariableFilterArc>(), new List<FormulaFilterConcept>(),
                    new List<FormulaFilterPeriod>()).ToString()));
                Assert.Equal(expected, A(roleRef.Elements().Single(), "roleURI"));
                Assert.Equal(expected, A(roleType.Elements().Single(), "roleURI"));
                Assert.Equal(expected, A(link.Element(L + "presentationLink"), X + "role"));
                Assert.Equal(expected, A(formula.Element(G + "link"), X + "role"));
            }
        }

        // A fragment inside an element declaring the namespaces the linkbase templates declare.
        private static string Wrap(string fragment) =>
            "<w xmlns:link='" + L + "' xmlns:xlink='" + X + "' xmlns:generic='" + G + "' xmlns:va='" + Va +
            "' xmlns:variable='" + V + "' xmlns:cf='" + Cf + "' xmlns:pf='" + Pf + "'>" + fragment + "</w>";

        [Fact]
        public void SchemaHoldsElementsAndRoleTypes()
        {
            var elements = new List<XBRLElementCOA> {
                new XBRLElementCOA("t", "t_Cash", "Cash", false, "xbrli:item", "xbrli:monetaryItemType", "instant", "debit"),
                new XBRLElementCOA("t", "t_Axis", "Axis", true, "xbrldt:dimensionItem", "xbrli:stringItemType", "duration", "") };
            var roles = new List<NetworkRole> { new NetworkRole(Ns, "BS", "Balance <sheet> & more") };
            var labelRefs = new List<LabelLinkbaseRef> { new LabelLinkbaseRef("t-nl.xml", "Dutch labels") };

            var doc = XDocument.Parse(new TaxonomyCOA("t", Ns, elements, roles, labelRefs).ToString());

            var el = doc.Root.Elements(Xsd + "element").ToList();
            XNamespace xbrli = I;
            Assert.Equal(new[] { "t_Cash", "Cash", "false", "xbrli:item", "xbrli:monetaryItemType", "instant", "debit" },
                new[] { A(el[0], "id"), A(el[0], "name"), A(el[0], "abstract"), A(el[0], "substitutionGroup"),
                    A(el[0], "type"), A(el[0], xbrli + "periodType"), A(el[0], xbrli + "balance") });
            Assert.Equal("true", A(el[1], "abstract"));
            Assert.Null(el[1].Attribute(xbrli + "balance"));

            var role = doc.Descendants(L + "roleType").Single();
            Assert.Equal("BS", A(role, "id"));
            Assert.Equal("Balance <sheet> & more", role.Element(L + "definition").Value);
            Assert.Contains("generic:link", role.Elements(L + "usedOn").Select(e => e.Value));
            Assert.Contains(doc.Descendants(L + "linkbaseRef"), r => A(r, X + "href") == "t-nl.xml"
                && A(r, X + "role") == "http://www.xbrl.org/2003/role/labelLinkbaseRef");
        }

        [Fact]
        public void RelationshipLinkbasesHoldLocatorsAndArcsWithOptionalAttributes()
        {
            var locators = new List<Locator> { new Locator("t.xsd", "t_Assets", "loc_Assets"), new Locator("t.xsd", "t_Cash", "loc_Cash") };
            var pre = new List<AssociationLink> { new AssociationLink("presentationLink", Ns, "BS", locators, new List<Arc> {
                new Arc("presentationArc", "loc_Assets", "loc_Cash", "http://www.xbrl.org/2003/arcrole/parent-child", "2", "http://www.xbrl.org/2003/role/terseLabel", null) }) };
            var cal = new List<AssociationLink> { new AssociationLink("calculationLink", Ns, "BS", locators, new List<Arc> {
                new Arc("calculationArc", "loc_Assets", "loc_Cash", "http://www.xbrl.org/2003/arcrole/summation-item", "1", null, "-1"),
                new Arc("calculationArc", "loc_Assets", "loc_Cash", "http://www.xbrl.org/2003/arcrole/summation-item", "2", "", "") }) };
            var roleRefs = new List<RoleRef> { new RoleRef("t.xsd", Ns, "BS") };

            var preDoc = XDocument.Parse(new XBRLPresentationLinkbase(roleRefs, pre).ToString());
            var calDoc = XDocument.Parse(new XBRLCalculationLinkbase(roleRefs, cal).ToString());
            XDocument.Parse(new XBRLDefinitionLinkbase(roleRefs, new List<AssociationLink>()).ToString());

            var loc = preDoc.Descendants(L + "loc").First();
            Assert.Equal("t.xsd#t_Assets", A(loc, X + "href"));
            Assert.Equal("loc_Assets", A(loc, X + "label"));
            var arc = preDoc.Descendants(L + "presentationArc").Single();
            Assert.Equal(new[] { "arc", "http://www.xbrl.org/2003/arcrole/parent-child", "loc_Assets", "loc_Cash", "2", "http://www.xbrl.org/2003/role/terseLabel" },
                new[] { A(arc, X + "type"), A(arc, X + "arcrole"), A(arc, X + "from"), A(arc, X + "to"), A(arc, "order"), A(arc, "preferredLabel") });
            Assert.Null(arc.Attribute("weight"));
            var calArcs = calDoc.Descendants(L + "calculationArc").ToList();
            Assert.Equal("-1", A(calArcs[0], "weight"));
            Assert.Null(calArcs[0].Attribute("preferredLabel"));
            Assert.Null(calArcs[1].Attribute("weight"));
            Assert.Null(calArcs[1].Attribute("preferredLabel"));
        }

        [Fact]
        public void LabelLinkbaseHoldsOneLabelLinkPerItem()
        {
            var resources = new List<LabelResource> {
                new LabelResource("lab_Cash", "lab_Cash_label_enUS", "Cash & <equivalents>", "http://www.xbrl.org/2003/role/label", "en-US") };
            var items = new List<LabelItem> { new LabelItem("t.xsd", "t_Cash", "loc_Cash", "lab_Cash", resources) };

            var doc = XDocument.Parse(new XBRLLabelLinkbase(items).ToString());

            var link = doc.Root.Element(L + "labelLink");
            Assert.Equal("t.xsd#t_Cash", A(link.Element(L + "loc"), X + "href"));
            var label = link.Element(L + "label");
            Assert.Equal(new[] { "resource", "lab_Cash", "http://www.xbrl.org/2003/role/label", "en-US", "lab_Cash_label_enUS", "Cash & <equivalents>" },
                new[] { A(label, X + "type"), A(label, X + "label"), A(label, X + "role"), A(label, XNamespace.Xml + "lang"), A(label, "id"), label.Value });
            var arc = link.Element(L + "labelArc");
            Assert.Equal("http://www.xbrl.org/2003/arcrole/concept-label", A(arc, X + "arcrole"));
            Assert.Equal("loc_Cash", A(arc, X + "from"));
            Assert.Equal("lab_Cash", A(arc, X + "to"));
        }

        [Fact]
        public void FormulaLinkJoinsAssertionVariablesAndFilters()
        {
            var link = new FormulaLink(Ns, "BS", "R1", "$A < $B", new List<FormulaVariableArc> { new FormulaVariableArc("A", 1) },
                new List<FormulaFactVariable> { new FormulaFactVariable("A") },
                new List<FormulaVariableFilterArc> { new FormulaVariableFilterArc("A", "FILTER_A", 1) },
                new List<FormulaFilterConcept> { new FormulaFilterConcept("FILTER_A", "t:Cash") },
                new List<FormulaFilterPeriod> { new FormulaFilterPeriod("FILTER_PERIOD_BalanceEnd", "A", PeriodBoundary.end) });

            var doc = XDocument.Parse(new XBRLFormulaLinkbase("t", Ns, new List<RoleRef>(), new List<FormulaLink> { link }).ToString());

            var g = doc.Root.Element(G + "link");
            var assertion = g.Element(Va + "valueAssertion");
            Assert.Equal(new[] { "R1", "R1", "$A < $B", "dimensional", "true" },
                new[] { A(assertion, "id"), A(assertion, X + "label"), A(assertion, "test"), A(assertion, "aspectModel"), A(assertion, "implicitFiltering") });
            var arc = g.Element(V + "variableArc");
            Assert.Equal(new[] { "http://xbrl.org/arcrole/2008/variable-set", "R1", "VARIABLE_A", "A", "1" },
                new[] { A(arc, X + "arcrole"), A(arc, X + "from"), A(arc, X + "to"), A(arc, "name"), A(arc, "order") });
            Assert.Equal("false", A(g.Element(V + "factVariable"), "bindAsSequence"));
            Assert.Equal("VARIABLE_A", A(g.Element(V + "factVariable"), X + "label"));
            Assert.Equal("VARIABLE_A", A(g.Element(V + "variableFilterArc"), X + "from"));
            var concept = g.Element(Cf + "conceptName");
            Assert.Equal("FILTER_A", A(concept, X + "label"));
            Assert.Equal("t:Cash", concept.Element(Cf + "concept").Element(Cf + "qname").Value);
            var period = g.Element(Pf + "instantDuration");
            Assert.Equal(new[] { "FILTER_PERIOD_BalanceEnd", "A", "end" }, new[] { A(period, X + "label"), A(period, "variable"), A(period, "boundary") });
        }
    }
}
