/*
 * Plain classes that SBRMEntities maps onto the reporting tables, one class per table. Each
 * foreign key is a Nullable<long> column property beside a virtual navigation property. Which key
 * pairs with which navigation is set in SBRMEntities.OnModelCreating, not by name: Label.Term is
 * the key and Label.Term1 the Term it loads. Where two keys point at the same table, the
 * navigations are told apart by a "1" suffix. Constructors start each inverse collection as an
 * empty HashSet, so new objects can be linked before they are saved.
 */
namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Optionally points at a TaxonomyCode through Code and at a Language through DefaultLanguage.
    /// </summary>
    public class BaseInformation
    {
        public long ID { get; set; }
        /// <summary>
        /// A key into TaxonomyCode.ID, not the TaxonomyCode.Code text.
        /// </summary>
        public Nullable<long> Code { get; set; }
        public string NamespacePrefix { get; set; }
        public string NamespaceIdentifier { get; set; }
        public string SchemaName { get; set; }
        public string SchemaLocation { get; set; }
        public Nullable<long> DefaultLanguage { get; set; }
        public string TaxonomyDescription { get; set; }

        public virtual Language Language { get; set; }
        public virtual TaxonomyCode TaxonomyCode { get; set; }
    }

    public class TaxonomyCode
    {
        public TaxonomyCode()
        {
            this.BaseInformations = new HashSet<BaseInformation>();
        }

        public long ID { get; set; }
        public string Code { get; set; }

        public virtual ICollection<BaseInformation> BaseInformations { get; set; }
    }

    public class Language
    {
        public Language()
        {
            this.BaseInformations = new HashSet<BaseInformation>();
            this.Labels = new HashSet<Label>();
        }

        public long ID { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Stored in the column "Language", because C# forbids a member named like its class.
        /// </summary>
        public string Language1 { get; set; }

        public virtual ICollection<BaseInformation> BaseInformations { get; set; }
        public virtual ICollection<Label> Labels { get; set; }
    }

    public class Label
    {
        public long ID { get; set; }
        /// <summary>
        /// Key of Term1. Language and LabelRole are the keys of Language1 and Role.
        /// </summary>
        public Nullable<long> Term { get; set; }
        public Nullable<long> Language { get; set; }
        public Nullable<long> LabelRole { get; set; }
        /// <summary>
        /// Stored in the column "Label", for the same reason as Language.Language1.
        /// </summary>
        public string Label1 { get; set; }

        public virtual Language Language1 { get; set; }
        public virtual Role Role { get; set; }
        public virtual Term Term1 { get; set; }
    }

    public class Role
    {
        public Role()
        {
            this.Associations = new HashSet<Association>();
            this.Labels = new HashSet<Label>();
        }

        public long ID { get; set; }
        public string Name { get; set; }
        public string RoleURI { get; set; }

        public virtual ICollection<Association> Associations { get; set; }
        public virtual ICollection<Label> Labels { get; set; }
    }

    public class Structure
    {
        public Structure()
        {
            this.Associations = new HashSet<Association>();
            this.Rules = new HashSet<Rule>();
        }

        public long ID { get; set; }
        public string Identifier { get; set; }
        public string Title { get; set; }
        public Nullable<int> Sequence { get; set; }

        public virtual ICollection<Association> Associations { get; set; }
        public virtual ICollection<Rule> Rules { get; set; }
    }

    public class Association
    {
        public long ID { get; set; }
        /// <summary>
        /// Holds an AssociationType number (1 presentation, 2 calculation, 3 definition). No
        /// navigation is configured for it.
        /// </summary>
        public Nullable<long> StructureType { get; set; }
        public Nullable<long> StructureID { get; set; }
        /// <summary>
        /// ParentTerm loads into Term and ChildTerm into Term1. Term.Associations and
        /// Term.Associations1 are their inverses.
        /// </summary>
        public Nullable<long> ParentTerm { get; set; }
        public Nullable<long> ChildTerm { get; set; }
        /// <summary>
        /// A key into AssociationArcrole. PreferredLabelRole is the key of Role, and
        /// CalculationPolarity the key of CalculationPolarity1.
        /// </summary>
        public Nullable<long> AssociationRole { get; set; }
        public Nullable<long> PreferredLabelRole { get; set; }
        public Nullable<long> CalculationPolarity { get; set; }
        public Nullable<int> Sequence { get; set; }

        public virtual AssociationArcrole AssociationArcrole { get; set; }
        public virtual CalculationPolarity CalculationPolarity1 { get; set; }
        public virtual Role Role { get; set; }
        public virtual Structure Structure { get; set; }
        public virtual Term Term { get; set; }
        public virtual Term Term1 { get; set; }
    }

    public class AssociationArcrole
    {
        public AssociationArcrole()
        {
            this.Associations = new HashSet<Association>();
        }

        public long ID { get; set; }
        public string Arcrole { get; set; }
        /// <summary>
        /// Key of XBRLCategory, and the inverse is XBRLCategory.AssociationArcroles.
        /// </summary>
        public Nullable<long> Category { get; set; }

        public virtual ICollection<Association> Associations { get; set; }
        public virtual XBRLCategory XBRLCategory { get; set; }
    }

    public class CalculationPolarity
    {
        public CalculationPolarity()
        {
            this.Associations = new HashSet<Association>();
        }

        public long ID { get; set; }
        public string Description { get; set; }

        public virtual ICollection<Association> Associations { get; set; }
    }

    public class BalanceType
    {
        public BalanceType()
        {
            this.Terms = new HashSet<Term>();
        }

        public long ID { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// The Terms whose BalanceType column holds this ID.
        /// </summary>
        public virtual ICollection<Term> Terms { get; set; }
    }

    public class CalendarPeriodType
    {
        public CalendarPeriodType()
        {
            this.Terms = new HashSet<Term>();
        }

        public long ID { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// The Terms whose PeriodType column holds this ID.
        /// </summary>
        public virtual ICollection<Term> Terms { get; set; }
    }

    public class DataType
    {
        public DataType()
        {
            this.Terms = new HashSet<Term>();
        }

        public long ID { get; set; }
        public string FriendlyDataType { get; set; }
        public string TechnicalDataType { get; set; }

        /// <summary>
        /// The Terms whose DataType column holds this ID.
        /// </summary>
        public virtual ICollection<Term> Terms { get; set; }
    }

    public class ReportElementCategory
    {
        public ReportElementCategory()
        {
            this.Terms = new HashSet<Term>();
        }

        public long ID { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// The Terms whose Category column holds this ID.
        /// </summary>
        public virtual ICollection<Term> Terms { get; set; }
    }

    public class Rule
    {
        public Rule()
        {
            this.RuleVariables = new HashSet<RuleVariable>();
        }

        public long ID { get; set; }
        public string Code { get; set; }
        public string RuleText { get; set; }
        /// <summary>
        /// RuleType, StructureID and TermID are the keys of RuleType1, Structure and Term.
        /// </summary>
        public Nullable<long> RuleType { get; set; }
        public Nullable<long> StructureID { get; set; }
        public Nullable<long> TermID { get; set; }

        public virtual RuleType RuleType1 { get; set; }
        /// <summary>
        /// Rows of RuleVariable whose RuleID holds this ID. Each one links this rule to one Term
        /// through TermID.
        /// </summary>
        public virtual ICollection<RuleVariable> RuleVariables { get; set; }
        public virtual Structure Structure { get; set; }
        public virtual Term Term { get; set; }
    }

    public class RuleType
    {
        public RuleType()
        {
            this.Rules = new HashSet<Rule>();
        }

        public long ID { get; set; }
        public string Value { get; set; }

        public virtual ICollection<Rule> Rules { get; set; }
    }

    public class RuleVariable
    {
        public long ID { get; set; }
        public Nullable<long> RuleID { get; set; }
        public Nullable<long> TermID { get; set; }

        public virtual Rule Rule { get; set; }
        public virtual Term Term { get; set; }
    }

    public class Period
    {
        public Period()
        {
            this.Contexts = new HashSet<Context>();
        }

        public long ID { get; set; }
        /// <summary>
        /// 1 for an instant and 2 for a duration, as Context.CalendarPeriodAspect reads and writes
        /// it. Setting an instant there also sets EndDate to null.
        /// </summary>
        public Nullable<long> PeriodType { get; set; }
        public Nullable<DateTime> StartDate { get; set; }
        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// Contexts whose PeriodID holds this ID.
        /// </summary>
        public virtual ICollection<Context> Contexts { get; set; }
    }

    public class Dimension
    {
        public long ID { get; set; }
        public Nullable<long> ContextID { get; set; }
        /// <summary>
        /// DimensionTerm is the key of Term and MemberTerm the key of Term1. Context compares
        /// contexts and builds their IDs from these two values, not from the loaded Terms.
        /// </summary>
        public Nullable<long> DimensionTerm { get; set; }
        public Nullable<long> MemberTerm { get; set; }
        /// <summary>
        /// Copied by Context.Copy but left out of the value text that Context compares.
        /// </summary>
        public Nullable<int> Sequence { get; set; }

        public virtual Context Context { get; set; }
        public virtual Term Term { get; set; }
        public virtual Term Term1 { get; set; }
    }

    public class Fact
    {
        public long ID { get; set; }
        public Nullable<long> ContextID { get; set; }
        /// <summary>
        /// Concept is the key of Term, UnitID of Unit, and ContextID of Context.
        /// </summary>
        public Nullable<long> Concept { get; set; }
        public Nullable<long> UnitID { get; set; }
        public string FactId { get; set; }
        public string FactValue { get; set; }
        public string Rounding { get; set; }
        public Nullable<int> Sequence { get; set; }

        public virtual Context Context { get; set; }
        public virtual Term Term { get; set; }
        public virtual Unit Unit { get; set; }
    }

    public class Report
    {
        public Report()
        {
            this.Units = new HashSet<Unit>();
        }

        public long ID { get; set; }

        /// <summary>
        /// Units whose ReportID holds this ID.
        /// </summary>
        public virtual ICollection<Unit> Units { get; set; }
    }
}
