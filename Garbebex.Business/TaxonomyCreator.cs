/*
 * Builds an XBRL taxonomy and a sample instance from the SBRMEntities database. The output covers
 * element definitions, standard and extra labels, presentation, calculation and definition
 * linkbases, formula linkbases for two rule types, and an instance holding contexts, units and
 * facts. CreateTaxonomy reads the entity sets in a fixed order and turns rows into XBRLWriter
 * model objects kept in local lists. It then hands each list to a writer class whose ToString
 * output is saved beside the requested path. The role references built from structures are shared
 * by every linkbase. Element, locator and label ids are all built from term prefix and name, so
 * changing one format means changing every place that builds it.
 */
using Garbebex.Data;
using Garbebex.Model;
using Garbebex.RuleParser;
using Garbebex.XBRLWriter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garbebex.Business
{
    /// <summary>
    /// Keeps only the data context given to its constructor, so CreateTaxonomy can be called as
    /// soon as the object exists.
    /// </summary>
    public class TaxonomyCreator
    {
        /// <summary>
        /// Source of every row written out; nothing here disposes it, so its lifetime stays with
        /// whoever passed it in.
        /// </summary>
        private SBRMEntities dbContext;
        /// <summary>
        /// Role URI that the XBRL 2.1 specification uses for a concept's standard label; every term
        /// gets one label with this role in the first loop, whatever its Labels rows hold.
        /// </summary>
        private static string standardLabelRole = "http://www.xbrl.org/2003/role/label";

        public TaxonomyCreator(SBRMEntities dbContext)
        {
            this.dbContext = dbContext;
        }

        /// <summary>
        /// Writes every output file into the directory of outputfilename; the file name part of
        /// that argument is not used, and each name comes from the namespace prefix or is fixed.
        /// File.WriteAllText overwrites files of the same name. Formula files are written while
        /// rules are processed, before the schema and linkbases, so an exception partway leaves the
        /// files already written in place.
        /// </summary>
        public void CreateTaxonomy(string outputfilename)
        {
            long taxonomyCode = 1;
            // Settings come from the BaseInformations row whose Code is 1; Single throws when that
            // row is missing or duplicated, so the database must hold exactly one such row before
            // anything is written.
            string taxonomyPrefix = dbContext.BaseInformations.Where(p => p.Code == taxonomyCode).Single().NamespacePrefix;
            string targetNamespace = dbContext.BaseInformations.Where(p => p.Code == taxonomyCode).Single().NamespaceIdentifier;
            string language = dbContext.BaseInformations.Where(p => p.Code == taxonomyCode).Single().Language.Code;
            string targetDir = Path.GetDirectoryName(outputfilename);
            // The schema is named after the prefix: prefix abc gives abc.xsd, with abc-lab.xml,
            // abc-pre.xml, abc-cal.xml and abc-def.xml beside it. Locators and role references
            // point at the schema by this bare file name, so the files only resolve when they stay
            // in one directory.
            string taxonomyfilename = string.Format("{0}.xsd", taxonomyPrefix);
            string instancefilename = "instance.xml";
            string outputfile = Path.Combine(targetDir, taxonomyfilename);
            string outputInstancefile = Path.Combine(targetDir, instancefilename);
            string outputlabelsfilename = Path.Combine(targetDir,string.Format("{0}-lab.xml", taxonomyPrefix));
            string outputpresentationfilename = Path.Combine(targetDir, string.Format("{0}-pre.xml", taxonomyPrefix));
            string outputcalculationfilename = Path.Combine(targetDir, string.Format("{0}-cal.xml", taxonomyPrefix));
            string outputdefinitionfilename = Path.Combine(targetDir, string.Format("{0}-def.xml", taxonomyPrefix));
            // These lists collect output across all the loops below and become files only at the
            // end; the formula linkbases are the exception.
            List<XBRLElementCOA> xbrlElements = new List<XBRLElementCOA>();
            List<NetworkRole> networkRoles = new List<NetworkRole>();
            List<RoleRef> roleRefs = new List<RoleRef>();
            List<AssociationLink> presentationLinks = new List<AssociationLink>();
            List<AssociationLink> calculationLinks = new List<AssociationLink>();
            List<AssociationLink> definitionLinks = new List<AssociationLink>();
            List<LabelItem> labels = new List<LabelItem>();
            List<LabelLinkbaseRef> labelRoleRefs = new List<LabelLinkbaseRef>();
            List<LinkbaseRef> linkbaseRefs = new List<LinkbaseRef>();

            // Add elements
           foreach (Term item in dbContext.Terms)
            {
                // Add element
                string itemPrefix = item.Prefix;
                string itemName = item.Name;
                // The element id joins prefix and name with an underscore, so prefix abc and name
                // Assets give abc_Assets; the presentation, calculation and definition locators
                // build the same string to point at this element.
                string qName = string.Format("{0}_{1}", itemPrefix, itemName);
                // Only Category 6 gives a concrete element; every other category, including the
                // hypercube, dimension and domain cases below, is written as abstract.
                bool abstractItem = item.Category != 6;
                // Terms with no period type default to duration, and terms with no balance type
                // get an empty balance value.
                string calendarPeriodTypeValue = item.CalendarPeriodType == null? XBRLWriter.PeriodType.duration.ToString() : item.CalendarPeriodType.Value;
                string balanceTypeValue = item.BalanceType1 == null ? string.Empty : item.BalanceType1.Value;
                // Without a data type the element falls back to the string item type.
                string technicalDataTypeValue = item.DataType1 == null? "xbrli:stringItemType": item.DataType1.TechnicalDataType;
                string substitutionGroup = "xbrli:item";
                // Category 1 makes a hypercube and forces duration even when the term has its own
                // period type. Category 2 makes a dimension. Category 3 keeps the item
                // substitution group but switches the type to the domain item type. Any other
                // category stays an ordinary item.
                switch(item.Category)
                {
                    case 1: substitutionGroup = "xbrldt:hypercubeItem"; calendarPeriodTypeValue = XBRLWriter.PeriodType.duration.ToString(); break;
                    case 2: substitutionGroup = "xbrldt:dimensionItem"; break;
                    case 3: technicalDataTypeValue = "nonnum:domainItemType";  break;
                    default: substitutionGroup = "xbrli:item"; break;
                }

                XBRLElementCOA xBRLElementCOA = new XBRLElementCOA(itemPrefix,
                    qName, itemName, abstractItem,
                    substitutionGroup,
                    technicalDataTypeValue,
                    calendarPeriodTypeValue,
                    balanceTypeValue);
                xbrlElements.Add(xBRLElementCOA);

                // Add labels
                var roleLabel = "label";
                
                // Here the locator ID uses the "loc_" prefix and the label ID uses "lab_". The
                // later label code builds its IDs from the term name in the same way, so these
                // formats must stay in step.
                var locatorID = string.Format("loc_{0}", itemName);
                var labelLocatorID = string.Format("lab_{0}", itemName);
                // Hyphens are removed from the language code; for example nl-NL becomes nlNL, so a
                // term Assets gets the resource id lab_Assets_label_nlNL.
                var languageCode = language.Replace("-", "");
                var resourceID = string.Format("lab_{0}_{1}_{2}", itemName, roleLabel,languageCode);
                var labelText = item.StandardLabel;

                List<LabelResource> labelResources = new List<LabelResource>();
                LabelResource labelResource = new LabelResource(labelLocatorID, resourceID,
                        labelText, standardLabelRole, language);
                labelResources.Add(labelResource);

                // One LabelItem per term, carrying only the standard label in the base language;
                // terms with rows in the Labels table get further LabelItems later, appended to
                // this same list.
                LabelItem labelItem = new LabelItem(taxonomyfilename, qName, locatorID, labelLocatorID,labelResources);
                labels.Add(labelItem);
            }

            // Add link roles
            foreach (Structure item in dbContext.Structures)
            {
                // Add link roles
                NetworkRole networkRole = new NetworkRole(targetNamespace, item.Identifier, item.Title);
                // Each structure yields a role type for the schema and a matching role reference.
                // roleRefs later goes to every linkbase and to both formula linkbases, and the
                // association groups and formula links use the same Structure.Identifier as their
                // role.
                networkRoles.Add(networkRole);

                // Add role references
                RoleRef roleRef = new RoleRef(taxonomyfilename, targetNamespace, item.Identifier);
                roleRefs.Add(roleRef);
            }

            // Add presentation links
            var presentationAssociations = dbContext.Associations.Where(x => x.StructureType == (int)AssociationType.Presentation)
                                           .OrderBy(z => z.Structure.Sequence)
                                           .GroupBy(y => y.Structure.Identifier);

            // One pass per structure: the group key is the structure's Identifier, which becomes
            // the role of the presentation links built for it.
            foreach (IGrouping<string, Data.Association> associations in presentationAssociations)
            {
                // Locators are keyed by "loc_" plus the term's prefix and name, so two terms with
                // the same name but different prefixes get locators of their own.
                Dictionary<string, Locator> locators = new Dictionary<string, Locator>();
                List<Arc> arcs = new List<Arc>();
                // aLink stays null unless the group has at least one association whose
                // PreferredLabelRole is 2 or 5; those associations go into a second link with the
                // same role, kept apart from the main one.
                AssociationLink aLink = null;
                var aggregates = new Dictionary<string, Locator>();
                List<Arc> linkArcs = new List<Arc>();
                foreach (Association a in associations)
                {
                    string parentItemID = string.Format("{0}_{1}", a.Term.Prefix, a.Term.Name);
                    string childItemID = string.Format("{0}_{1}", a.Term1.Prefix, a.Term1.Name);
                    string parentLocator = string.Format("loc_{0}", parentItemID);
                    string childLocator = string.Format("loc_{0}", childItemID);
                    bool skipLocators = false;
                    // Locators are created once per id, so a term that is the parent in one arc
                    // and the child in another, or appears in many arcs, still has a single
                    // locator in this group.
                    if (!locators.ContainsKey(parentLocator))
                    {
                        Locator locator = new Locator(taxonomyfilename, parentItemID, parentLocator);
                        locators.Add(parentLocator, locator);
                    } 

                    if (!locators.ContainsKey(childLocator))
                    {
                        Locator locator = new Locator(taxonomyfilename, childItemID, childLocator);
                        locators.Add(childLocator, locator);
                    }
                    // Both locators were already added to locators above, so the main link lists
                    // the locators of role 2 and 5 arcs too; aggregates holds references to the
                    // same Locator objects so the second link can use them.
                    if(a.PreferredLabelRole == 2 || a.PreferredLabelRole == 5)
                    {
                        aggregates[parentLocator] = locators[parentLocator];
                        aggregates[childLocator] = locators[childLocator];
                        skipLocators = true;
                    }
                    
                    // A missing Role gives an empty string rather than null for the arc's role
                    // argument.
                    string roleSpecified = a.Role == null ? string.Empty : a.Role.RoleURI;
                    if(skipLocators)
                    {
                        Arc arc = new Arc(ArcType.presentationArc.ToString(),
                            parentLocator, childLocator, a.AssociationArcrole.Arcrole, 
                            a.Sequence.ToString(), roleSpecified, null);
                        linkArcs.Add(arc);
                        // linkArcs and aggregates accumulate across the group, so the rebuilt aLink
                        // ends up with every qualifying association and the locators they use.
                        aLink = new AssociationLink(AssociationLinkType.presentationLink.ToString(), targetNamespace, associations.Key,
                               aggregates.Values.ToList(), linkArcs);

                    }
                    else
                    {
                        Arc arc = new Arc(ArcType.presentationArc.ToString(),
                            parentLocator, childLocator, a.AssociationArcrole.Arcrole,
                            a.Sequence.ToString(), roleSpecified, null);
                        arcs.Add(arc);
                    }
                }
                // The main link is built after the loop and always added. If every arc went to
                // aLink, the main link has locators but no arcs. When aLink exists it follows the
                // main link in the list, so one role can appear in two presentation links.
                var assoc = new AssociationLink(AssociationLinkType.presentationLink.ToString(), targetNamespace, associations.Key,
                               locators.Values.ToList(), arcs);

                presentationLinks.Add(assoc);
                if (null != aLink)
                    presentationLinks.Add(aLink);
            }

            // Add calculation links
            var calculationAssociations = dbContext.Associations.Where(x => x.StructureType == (int)AssociationType.Calculation)
                                           .OrderBy(z => z.Structure.Sequence)
                                           .GroupBy(y => y.Structure.Identifier);

            // Each calculation group yields exactly one link with no split; every association in
            // the group becomes an arc in it.
            foreach (IGrouping<string, Data.Association> associations in calculationAssociations)
            {
                Dictionary<string, Locator> locators = new Dictionary<string, Locator>();
                List<Arc> arcs = new List<Arc>();
                foreach (Association a in associations )
                {
                    string parentItemID = string.Format("{0}_{1}", a.Term.Prefix, a.Term.Name);
                    string childItemID = string.Format("{0}_{1}", a.Term1.Prefix, a.Term1.Name);
                    string parentLocator = string.Format("loc_{0}", parentItemID);
                    string childLocator = string.Format("loc_{0}", childItemID);

                    if (!locators.ContainsKey(parentLocator))
                    {
                        Locator locator = new Locator(taxonomyfilename, parentItemID, parentLocator);
                        locators.Add(parentLocator, locator);
                    }
                    if (!locators.ContainsKey(childLocator))
                    {
                        Locator locator = new Locator(taxonomyfilename, childItemID, childLocator);
                        locators.Add(childLocator, locator);
                    }
                    // Polarity is the related CalculationPolarity1 description, or empty when none
                    // is set. It fills the last Arc argument, which presentation arcs leave null,
                    // while the role argument is null here.
                    string polarityValue = a.CalculationPolarity1 == null? string.Empty : a.CalculationPolarity1.Description;
                    Arc arc = new Arc(ArcType.calculationArc.ToString(),
                        parentLocator, childLocator, a.AssociationArcrole.Arcrole,
                        a.Sequence.ToString(), null, polarityValue);
                    arcs.Add(arc);
                }
                var assoc = new AssociationLink(AssociationLinkType.calculationLink.ToString(), targetNamespace, associations.Key,
                               locators.Values.ToList(), arcs);

                calculationLinks.Add(assoc);
            }

            // Add definition links
            var definitionAssociations = dbContext.Associations.Where(x => x.StructureType == (int)AssociationType.Definition)
                                           .OrderBy(z => z.Structure.Sequence)
                                           .GroupBy(y => y.Structure.Identifier);

            foreach (IGrouping<string, Data.Association> associations in definitionAssociations)
            {
                Dictionary<string, Locator> locators = new Dictionary<string, Locator>();
                List<Arc> arcs = new List<Arc>();
                List<Arc> linkArcs = new List<Arc>();
                AssociationLink aLink = null;
                // Unlike the presentation case, linkLocators is kept apart from locators, so
                // locators used only by AssociationRole 9 arcs stay out of the main definition
                // link.
                Dictionary<string, Locator> linkLocators = new Dictionary<string, Locator>();

                foreach (Association a in associations)
                {
                    string parentItemID = string.Format("{0}_{1}", a.Term.Prefix, a.Term.Name);
                    string childItemID = string.Format("{0}_{1}", a.Term1.Prefix, a.Term1.Name);
                    string parentLocator = string.Format("loc_{0}", parentItemID);
                    string childLocator = string.Format("loc_{0}", childItemID);
                    bool skipLocators = false;
                    // Role 9 sends the arc and both of its locators to the second link; a term
                    // used by both kinds of arc gets a locator in each link. For example, parent
                    // abc_A with a role 9 arc to abc_B and an ordinary arc to abc_C gives the main
                    // link loc_abc_A and loc_abc_C, and the second link loc_abc_A and loc_abc_B.
                    if (a.AssociationRole == 9)
                    {
                        if (!linkLocators.ContainsKey(parentLocator))
                        {
                            Locator locator = new Locator(taxonomyfilename, parentItemID, parentLocator);
                            linkLocators.Add(parentLocator, locator);
                        }
                        if (!linkLocators.ContainsKey(childLocator))
                        {
                            Locator locator = new Locator(taxonomyfilename, childItemID, childLocator);
                            linkLocators.Add(childLocator, locator);
                        }
                        skipLocators = true;
                    }
                    else 
                    {
                        if (!locators.ContainsKey(parentLocator))
                        {
                            Locator locator = new Locator(taxonomyfilename, parentItemID, parentLocator);
                            locators.Add(parentLocator, locator);
                        }
                        if (!locators.ContainsKey(childLocator))
                        {
                            Locator locator = new Locator(taxonomyfilename, childItemID, childLocator);
                            locators.Add(childLocator, locator);
                        }
                    }

                    if(skipLocators)
                    {
                        // Definition arcs pass null for both the role and the polarity argument.
                        Arc arc = new Arc(ArcType.definitionArc.ToString(),
                            parentLocator, childLocator, a.AssociationArcrole.Arcrole,
                            a.Sequence.ToString(), null, null);
                        linkArcs.Add(arc);
                        // As in the presentation case, linkArcs accumulates across the group. The
                        // rebuilt aLink therefore ends up with every role 9 arc and every locator
                        // they use.
                        aLink = new AssociationLink(AssociationLinkType.definitionLink.ToString(), targetNamespace, associations.Key,
                               linkLocators.Values.ToList(), linkArcs);

                    }
                    else
                    {
                        Arc arc = new Arc(ArcType.definitionArc.ToString(),
                            parentLocator, childLocator, a.AssociationArcrole.Arcrole,
                            a.Sequence.ToString(), null, null);
                        arcs.Add(arc);
                    }
                }
                // As with presentation, the main link is always added, and the role 9 link, if
                // any, follows it under the same role.
                var assoc = new AssociationLink(AssociationLinkType.definitionLink.ToString(), targetNamespace, associations.Key,
                               locators.Values.ToList(), arcs);

                definitionLinks.Add(assoc);
                if (null != aLink)
                    definitionLinks.Add(aLink);
            }


            // Extra labels are grouped by language and then by term, so each term gets one
            // LabelItem per language it has labels in, each with one resource per label row. A
            // term with Dutch and English labels thus adds two LabelItems here on top of its
            // standard one.
            var groupedLabels = dbContext.Labels.GroupBy(y => y.Language1);
            foreach(IGrouping<Language, Data.Label> labelGroup in groupedLabels)
            {
                var groupedByTerm = from l in labelGroup
                                    group l by l.Term1;

                foreach(IGrouping<Term, Data.Label> item in groupedByTerm)
                {
                    string termPrefix = item.Key.Prefix;
                    string termName = item.Key.Name;
                    string termQName = string.Format("{0}_{1}", termPrefix, termName);
                    // Locator and label ids use the bare term name, as in the standard label loop,
                    // so every LabelItem for a term carries the same loc_ and lab_ ids while the
                    // element id termQName includes the prefix.
                    string locatorID = string.Format("loc_{0}", termName);
                    var labelLocatorID = string.Format("lab_{0}", termName);
                    List<LabelResource> labelResources = new List<LabelResource>();
                    foreach (Data.Label labelRole in item)
                    {
                        var languageCode = labelRole.Language1.Code.Replace("-","");
                        // The resource id combines term name, the label role's Name and the
                        // hyphen-free language code; for example term Assets with role terseLabel
                        // in en-GB gives lab_Assets_terseLabel_enGB.
                        var resourceID = string.Format("lab_{0}_{1}_{2}", termName, labelRole.Role.Name,languageCode);
                        var labelRoleURI = labelRole.Role.RoleURI;
                        var labelLangCode = labelRole.Language1.Code;
                        var labelText = labelRole.Label1;

                        LabelResource labelResource = new LabelResource(labelLocatorID, resourceID,
                            labelText, labelRoleURI, labelLangCode);

                        labelResources.Add(labelResource);
                    }
                    LabelItem labelItem = new LabelItem(taxonomyfilename, termQName, locatorID, labelLocatorID, labelResources);
                    labels.Add(labelItem);
                }
            }

            // Rules are grouped by rule type; only type IDs 1 and 3 produce output, and rules of
            // any other type appear in no file.
            var ruleGroup = dbContext.Rules.GroupBy(y => y.RuleType1);

            // valid rules
            foreach(IGrouping<Data.RuleType, Data.Rule> ruleType in ruleGroup)
            {
                // valdation for validation rules
                if(ruleType.Key.ID == 1)
                {
                    // Consistency rules go to a fixed file name, and its linkbase reference is
                    // recorded so the instance can cite it.
                    string formulalinkFile = "ConsistencyRules-formula.xml";
                    string formulalinkOutputFile = Path.Combine(targetDir, formulalinkFile);
                    LinkbaseRef linkbaseRef = new LinkbaseRef(formulalinkFile, "Consistency rules", null);
                    linkbaseRefs.Add(linkbaseRef);
                    List<FormulaLink> formulaLinks = new List<FormulaLink>();
                    foreach(Data.Rule rule in ruleType)
                    {
                        string label = rule.Code;
                        string ruleText = rule.RuleText;
                        List<FormulaVariableArc> formulaVariableArcs = new List<FormulaVariableArc>();
                        List<FormulaFactVariable> formulaFactVariables = new List<FormulaFactVariable>();
                        List<FormulaVariableFilterArc> formulaVariableFilterArcs = new List<FormulaVariableFilterArc>();
                        List<FormulaFilterConcept> formulaFilterConcepts = new List<FormulaFilterConcept>();
                        List<FormulaFilterPeriod> formulaFilterPeriods = new List<FormulaFilterPeriod>();
                        // count numbers the arcs in RuleVariables order, starting at 1, and is
                        // shared by each variable's variable arc and filter arc; variables A, B
                        // and C get orders 1, 2 and 3. It is declared per rule, so each rule
                        // starts again at 1.
                        decimal count = 1;
                        foreach (RuleVariable ruleVariable in rule.RuleVariables)
                        {
                            var variableName = ruleVariable.Term.Name;
                            var variableValue = string.Format("{0}:{1}", ruleVariable.Term.Prefix, ruleVariable.Term.Name);
                            FormulaVariableArc formulaVariableArc = new FormulaVariableArc(variableName, count);
                            FormulaFactVariable formulaFactVariable = new FormulaFactVariable(variableName);
                            // Filters are named FILTER_ plus the term name, such as FILTER_Assets,
                            // and select the concept as prefix:name, such as abc:Assets.
                            string filterName = string.Format("FILTER_{0}", variableName);
                            FormulaVariableFilterArc formulaVariableFilterArc = new FormulaVariableFilterArc(variableName, filterName, count);

                            FormulaFilterConcept formulaFilterConcept = new FormulaFilterConcept(filterName, variableValue);

                            formulaVariableArcs.Add(formulaVariableArc);
                            formulaFactVariables.Add(formulaFactVariable);
                            formulaVariableFilterArcs.Add(formulaVariableFilterArc);
                            formulaFilterConcepts.Add(formulaFilterConcept);

                            count = count + 1;
                        }

                        // Consistency links get no period filters, since formulaFilterPeriods
                        // stays empty. The rule's Structure Identifier, one of the roles in
                        // roleRefs because every structure was exported above, selects the link
                        // role.
                        FormulaLink formulaLink = new FormulaLink(targetNamespace,rule.Structure.Identifier, label, ruleText, formulaVariableArcs,
                            formulaFactVariables, formulaVariableFilterArcs, formulaFilterConcepts, formulaFilterPeriods);

                        formulaLinks.Add(formulaLink);
                    }
                    // Each rule type writes its own formula linkbase carrying the full list of
                    // role references.
                    XBRLFormulaLinkbase formulaLinkbase = new XBRLFormulaLinkbase(taxonomyPrefix, targetNamespace, roleRefs, formulaLinks);
                    File.WriteAllText(formulalinkOutputFile, formulaLinkbase.ToString());
                }
                if (ruleType.Key.ID == 3)
                {
                    // Roll-forward rules get their own fixed file name and linkbase reference,
                    // just like the consistency branch.
                    string formulalinkFile = "RollForwardRules-formula.xml";
                    string formulalinkOutputFile = Path.Combine(targetDir, formulalinkFile);
                    LinkbaseRef linkbaseRef = new LinkbaseRef(formulalinkFile, "RollForward rules", null);
                    linkbaseRefs.Add(linkbaseRef);
                    List<FormulaLink> formulaLinks = new List<FormulaLink>();
                    foreach (Data.Rule rule in ruleType)
                    {
                        string label = rule.Code;
                        string ruleText = rule.RuleText;
                        List<FormulaVariableArc> formulaVariableArcs = new List<FormulaVariableArc>();
                        List<FormulaFactVariable> formulaFactVariables = new List<FormulaFactVariable>();
                        List<FormulaVariableFilterArc> formulaVariableFilterArcs = new List<FormulaVariableFilterArc>();
                        List<FormulaFilterConcept> formulaFilterConcepts = new List<FormulaFilterConcept>();
                        List<FormulaFilterPeriod> formulaFilterPeriods = new List<FormulaFilterPeriod>();

                        // Reset for each rule; ends up holding the first rule variable whose term
                        // name differs from the rule's own term, and stays empty when there is
                        // none.
                        string periodStartEndDate = string.Empty;

                        // A fresh scanner and parser are built for every rule. The parse tree
                        // supplies the $ variables the rule text uses, while the concept filters
                        // still come from the database's RuleVariables.
                        Scanner scanner = new Scanner();
                        Parser parser = new Parser(scanner);
                        ParseTree parseTree = parser.Parse(ruleText);

                        // The tree is printed for every rule. A rule with parse errors only has
                        // its messages written to the console and yields no formula link, so it is
                        // dropped from the file without stopping the run.
                        parseTree.PrintTree();
                        if (parseTree.Errors.Count > 0)
                        {
                            foreach (ParseError perror in parseTree.Errors)
                            {
                                System.Console.WriteLine(perror.Message);
                            }
                        }
                        else
                        {
                            foreach (var variable in parseTree.Variables)
                            {
                                // Trim strips $ from both ends, so $Additions becomes Additions;
                                // every variable arc and filter arc built here uses order 1.
                                var variableName = variable.Trim(new char[] { '$' });
                                FormulaVariableArc formulaVariableArc = new FormulaVariableArc(variableName, 1);
                                FormulaFactVariable formulaFactVariable = new FormulaFactVariable(variableName);
                                string filterName = "";
                                // A name containing start or end, ignoring case, is tied to the
                                // single shared balance filter, so BalanceStart and BalanceEnd
                                // both use FILTER_CONCEPT_Balance. Any other name gets
                                // FILTER_CONCEPT_ plus the name.
                                if (variableName.IndexOf("start", StringComparison.CurrentCultureIgnoreCase) > -1)
                                {
                                    filterName = "FILTER_CONCEPT_Balance";
                                }
                                else if (variableName.IndexOf("end", StringComparison.CurrentCultureIgnoreCase) > -1)
                                {
                                    filterName = "FILTER_CONCEPT_Balance";
                                }
                                else
                                {
                                    filterName = string.Format("FILTER_CONCEPT_{0}", variableName);
                                }
                                FormulaVariableFilterArc formulaVariableFilterArc = new FormulaVariableFilterArc(variableName, filterName, 1);
                                formulaVariableArcs.Add(formulaVariableArc);
                                formulaFactVariables.Add(formulaFactVariable);
                                formulaVariableFilterArcs.Add(formulaVariableFilterArc);
                            }
                            // Concept filters are named in the same format as above, so a parsed
                            // variable Additions lines up with a rule variable whose term is
                            // Additions. The rule's own term, compared by name ignoring case,
                            // becomes the balance filter instead.
                            foreach (RuleVariable ruleVariable in rule.RuleVariables)
                            {
                                var variableName = ruleVariable.Term.Name;
                                var variableValue = string.Format("{0}:{1}", ruleVariable.Term.Prefix, ruleVariable.Term.Name);
                                string filterName = "";
                                if (variableName.Equals(rule.Term.Name, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    filterName = "FILTER_CONCEPT_Balance";
                                }
                                else
                                {
                                    filterName = string.Format("FILTER_CONCEPT_{0}", variableName);
                                    if (string.IsNullOrEmpty(periodStartEndDate))
                                    {
                                        periodStartEndDate = variableName;
                                    }
                                }
                                
                                FormulaFilterConcept formulaFilterConcept = new FormulaFilterConcept(filterName, variableValue);

                                formulaFilterConcepts.Add(formulaFilterConcept);
                            }
                            // Both period filters take the same variable name and differ only in
                            // boundary. With rule term Balance and rule variables Balance and
                            // Additions, periodStartEndDate is Additions, and both
                            // FILTER_PERIOD_BalanceStart and FILTER_PERIOD_BalanceEnd use it.
                            FormulaFilterPeriod formulaFilterPeriod1 = new FormulaFilterPeriod("FILTER_PERIOD_BalanceStart", periodStartEndDate, PeriodBoundary.start);
                            formulaFilterPeriods.Add(formulaFilterPeriod1);
                            FormulaFilterPeriod formulaFilterPeriod2 = new FormulaFilterPeriod("FILTER_PERIOD_BalanceEnd", periodStartEndDate, PeriodBoundary.end);
                            formulaFilterPeriods.Add(formulaFilterPeriod2);
                            FormulaLink formulaLink = new FormulaLink(targetNamespace, rule.Structure.Identifier, label, ruleText, formulaVariableArcs,
                                formulaFactVariables, formulaVariableFilterArcs, formulaFilterConcepts, formulaFilterPeriods);

                            formulaLinks.Add(formulaLink);
                        }
                    }
                    // Written even when every rule failed to parse; the linkbase then holds no
                    // formula links.
                    XBRLFormulaLinkbase formulaLinkbase = new XBRLFormulaLinkbase(taxonomyPrefix, targetNamespace, roleRefs, formulaLinks);
                    File.WriteAllText(formulalinkOutputFile, formulaLinkbase.ToString());
                }
            }
            // The schema gets every term element and a role type per structure; it and the four
            // linkbases are written only after all collections are complete.
            TaxonomyCOA taxonomy = new TaxonomyCOA(taxonomyPrefix, targetNamespace, xbrlElements, networkRoles, labelRoleRefs);
            File.WriteAllText(outputfile, taxonomy.ToString());
            
            // Standard labels come first, then those from the Labels table in language and term
            // group order.
            XBRLLabelLinkbase labelLinkbase = new XBRLLabelLinkbase(labels);
            File.WriteAllText(outputlabelsfilename, labelLinkbase.ToString());

            // Presentation, calculation and definition linkbases each get the same roleRefs, which
            // declare the roles of all structures.
            XBRLPresentationLinkbase presentationLinkbase = new XBRLPresentationLinkbase(roleRefs, presentationLinks);
            File.WriteAllText(outputpresentationfilename, presentationLinkbase.ToString());

            XBRLCalculationLinkbase calculationLinkbase = new XBRLCalculationLinkbase(roleRefs, calculationLinks);
            File.WriteAllText(outputcalculationfilename, calculationLinkbase.ToString());

            XBRLDefinitionLinkbase definitionLinkbase = new XBRLDefinitionLinkbase(roleRefs, definitionLinks);
            File.WriteAllText(outputdefinitionfilename, definitionLinkbase.ToString());

            // Add contexts
            List<XBRLWriter.Context> contexts = new List<XBRLWriter.Context>();
            // PeriodType 1 passes true to Period and leaves the end date empty, so only the start
            // date is given. Any other type needs both dates. A null StartDate, or a null EndDate
            // when PeriodType is not 1, makes Value throw InvalidOperationException. Dates are
            // formatted as four-digit year, month and day joined by hyphens.
            foreach(Data.Context context in dbContext.Contexts)
            {
                string endDateValue = context.Period.PeriodType == 1 ? 
                            string.Empty : context.Period.EndDate.Value.ToString("yyyy-MM-dd");
                XBRLWriter.Period period = new XBRLWriter.Period(context.Period.PeriodType == 1, context.Period.StartDate.Value.ToString("yyyy-MM-dd"), endDateValue);
                List<ExplicitMember> explicitMembers = new List<ExplicitMember>();

                // Each dimension row adds an explicit member: Term gives the dimension's QName and
                // Term1 the member's QName.
                foreach(Data.Dimension dimension in context.Dimensions)
                {
                    var dimensionName = dimension.Term.GetQName();
                    var dimensionValue = dimension.Term1.GetQName();

                    ExplicitMember explicitMember = new ExplicitMember(dimensionName, dimensionValue);
                    explicitMembers.Add(explicitMember);
                }
                
                // GetContextIDString gives the id here and again for each fact's context
                // reference, so both calls must yield the same string for a context.
                XBRLWriter.Context xbrlContext = new XBRLWriter.Context(context.GetContextIDString(), context.EntitySchema, context.EntityValue, period, explicitMembers);
                contexts.Add(xbrlContext);
            }

            // Add units
            List<XBRLWriter.Unit> units = new List<XBRLWriter.Unit>();
            foreach (Data.Unit unit in dbContext.Units)
            {
                // GetUnitId is likewise called again for each fact that refers to this unit.
                var unitid = unit.GetUnitId();
                XBRLWriter.Unit xbrlUnit = new XBRLWriter.Unit(unitid, unit.UnitType.Value, unit.GetMeasureString(),unit.GetMeasure1String());
                units.Add(xbrlUnit);
            }

            // Facts
            List<XBRLWriter.Fact> facts = new List<XBRLWriter.Fact>();
            foreach (Data.Fact fact in dbContext.Facts)
            {
                var factName = fact.Term.GetQName();
                // Facts without a unit get an empty unit reference.
                var unit = fact.Unit == null ? string.Empty : fact.Unit.GetUnitId();
                XBRLWriter.Fact xbrlFact = new XBRLWriter.Fact(factName, fact.FactId, fact.Context.GetContextIDString(), unit, fact.Rounding, fact.FactValue);
                facts.Add(xbrlFact);
            }

            // The instance points at the schema by its bare file name and lists the formula
            // linkbases recorded above; it is written last, to instance.xml beside the other
            // files.
            XBRLInstance instance = new XBRLInstance(taxonomyPrefix, targetNamespace, taxonomyfilename, linkbaseRefs, contexts, units, facts);
            File.WriteAllText(outputInstancefile, instance.ToString());
        }
    }
}
