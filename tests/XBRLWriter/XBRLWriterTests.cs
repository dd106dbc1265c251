/*
 * Writes small XBRL documents with the XBRLWriter classes, parses their ToString output with LINQ
 * to XML, and checks elements, attributes and text against expected values. Parsing is itself a
 * check: text holding & or < only parses, and reads back equal, if the writers escaped it.
 * Fragments that use linkbase prefixes without declaring them are parsed inside Wrap, which
 * declares those prefixes.
 */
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
        /// <summary>
        /// Namespaces used to find elements in the parsed output; T is the taxonomy namespace,
        /// where the instance writes its facts.
        /// </summary>
        private static readonly XNamespace L = "http://www.xbrl.org/2003/linkbase", X = "http://www.w3.org/1999/xlink",
            I = "http://www.xbrl.org/2003/instance", G = "http://xbrl.org/2008/generic", Va = "http://xbrl.org/2008/assertion/value",
            V = "http://xbrl.org/2008/variable", Cf = "http://xbrl.org/2008/filter/concept", Pf = "http://xbrl.org/2008/filter/period",
            T = Ns;

        /// <summary>
        /// Yields null when the attribute is absent, through XAttribute's explicit string
        /// conversion.
        /// </summary>
        private static string A(XElement e, XName n) => (string)e.Attribute(n);

        [Fact]
        public void Instance_EscapesValues_WritesUnitAndPeriodBranches_AndLeavesOutAnEmptyId()
        {
            // The first context is an instant and the second a duration; "ACME & Co" checks that
            // the entity identifier is escaped.
            var contexts = new List<Context> {
                new Context("I2020", "http://scheme", "ACME & Co", new Period(true, "2020-12-31", ""), new List<ExplicitMember>()),
                new Context("D2020", "http://scheme", "ACME", new Period(false, "2020-01-01", "2020-12-31"), new List<ExplicitMember>()) };
            // A single-measure unit and a divide unit, so both unit branches are checked.
            var units = new List<Unit> { new Unit("EUR", (long)UnitType.SingleMeasure, "iso4217:EUR", null),
                new Unit("EURPerShare", (long)UnitType.DivideMeasure, "iso4217:EUR", "xbrli:shares") };
            // Besides its name, context and value, the fact gets only empty strings and null, and
            // the test expects no id, unitRef or decimals attribute on it.
            var facts = new List<Fact> { new Fact("t:Note", "", "D2020", "", null, "A & <B>") };

            var doc = XDocument.Parse(new XBRLInstance("t", Ns, "t.xsd", new List<LinkbaseRef>(), contexts, units, facts).ToString());

            var ctx = doc.Root.Elements(I + "context").ToList();
            Assert.Equal("ACME & Co", ctx[0].Element(I + "entity").Element(I + "identifier").Value);
            // An empty member list gives no segment element at all.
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
            // The xbrli prefix must be bound to the instance namespace within the divide element,
            // or the measure text xbrli:shares would not resolve.
            Assert.Equal(I, divide.GetNamespaceOfPrefix("xbrli"));

            var note = doc.Root.Element(T + "Note");
            Assert.Null(note.Attribute("id"));
            Assert.Null(note.Attribute("unitRef"));
            Assert.Null(note.Attribute("decimals"));
            Assert.Equal("A & <B>", note.Value);
        }

        [Fact]
        public void RoleUris_OfANamespaceWithoutTrailingSlash_AreTheSameEverywhere()
        {
            const string ns = "http://example.com/tax", expected = "http://example.com/role/BS";
            // Wrap supplies the prefix declarations the fragment uses, without which it would not
            // parse.
            var roleRef = XElement.Parse(Wrap(new RoleRef("t.xsd", ns, "BS").ToString()));
            var roleType = XElement.Parse(Wrap(new NetworkRole(ns, "BS", "x").ToString()));
            var link = XElement.Parse(Wrap(new AssociationLink("presentationLink", ns, "BS", new List<Locator>(), new List<Arc>()).ToString()));
            // Empty lists, since only the link's role is checked.
            var formula = XElement.Parse(Wrap(new FormulaLink(ns, "BS", "R1", "true()", new List<FormulaVariableArc>(),
                new List<FormulaFactVariable>(), new List<FormulaVariableFilterArc>(), new List<FormulaFilterConcept>(),
                new List<FormulaFilterPeriod>()).ToString()));
            Assert.Equal(expected, A(roleRef.Elements().Single(), "roleURI"));
            Assert.Equal(expected, A(roleType.Elements().Single(), "roleURI"));
            Assert.Equal(expected, A(link.Element(L + "presentationLink"), X + "role"));
            // The formula writer puts its role on a generic link element.
            Assert.Equal(expected, A(formula.Element(G + "link"), X + "role"));
        }

        // A fragment inside an element declaring the namespaces the linkbase templates declare.
        private static string Wrap(string fragment) =>
            "<w xmlns:link='" + L + "' xmlns:xlink='" + X + "' xmlns:generic='" + G + "' xmlns:va='" + Va +
            "' xmlns:variable='" + V + "' xmlns:cf='" + Cf + "' xmlns:pf='" + Pf + "'>" + fragment + "</w>";

        [Fact]
        public void SchemaRoleDefinitionsAndLabelsAreEscaped()
        {
            // The definition text holds < and &, to check escaping in the schema.
            var roles = new List<NetworkRole> { new NetworkRole(Ns, "BS", "Balance <sheet> & more") };
            var schema = XDocument.Parse(new TaxonomyCOA("t", Ns, new List<XBRLElementCOA>(), roles, new List<LabelLinkbaseRef>()).ToString());
            var resources = new List<LabelResource> {
                new LabelResource("lab_Cash", "lab_Cash_label_enUS", "Cash & <equivalents>", "http://www.xbrl.org/2003/role/label", "en-US") };
            // The label text holds & and <, to check escaping in the label linkbase.
            var labels = XDocument.Parse(new XBRLLabelLinkbase(new List<LabelItem> { new LabelItem("t.xsd", "t_Cash", "loc_Cash", "lab_Cash", resources) }).ToString());

            // Equal parsed values mean the writers escaped the text rather than writing it as raw
            // markup.
            Assert.Equal("Balance <sheet> & more", schema.Descendants(L + "roleType").Single().Element(L + "definition").Value);
            Assert.Equal("Cash & <equivalents>", labels.Descendants(L + "label").Single().Value);
        }
    }
}
