/*
 * Entity classes for a data model of reporting terms, units, unit measures and lookup rows for
 * unit types and categories. Each constructor starts every navigation collection as an empty
 * HashSet, so related rows can be added without a null check. Unit carries most of the logic. Its
 * numeric UnitType picks the layout: 1 is a single measure, 2 is a product and 3 is a quotient.
 * That number decides how many measures ToString, GetUnitId and GetUnitString read. SetUnitString
 * parses text back into a UnitType and newly created UnitMeasure objects, and equality on Unit and
 * UnitMeasure compares values instead of identity.
 */
namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    
    public class Term
    {
        /// <summary>
        /// Starts all eight collections empty, so a new Term can gain related rows before it is
        /// saved or loaded.
        /// </summary>
        public Term()
        {
            this.Associations = new HashSet<Association>();
            this.Associations1 = new HashSet<Association>();
            this.Dimensions = new HashSet<Dimension>();
            this.Dimensions1 = new HashSet<Dimension>();
            this.Facts = new HashSet<Fact>();
            this.Labels = new HashSet<Label>();
            this.Rules = new HashSet<Rule>();
            this.RuleVariables = new HashSet<RuleVariable>();
        }
    
        public long ID { get; set; }
        public Nullable<long> Category { get; set; }
        public string StandardLabel { get; set; }
        public string Prefix { get; set; }
        public string Name { get; set; }
        public Nullable<long> DataType { get; set; }
        public Nullable<long> BalanceType { get; set; }
        public Nullable<long> PeriodType { get; set; }
    
        public virtual ICollection<Association> Associations { get; set; }
        public virtual ICollection<Association> Associations1 { get; set; }
        public virtual BalanceType BalanceType1 { get; set; }
        public virtual CalendarPeriodType CalendarPeriodType { get; set; }
        public virtual DataType DataType1 { get; set; }
        public virtual ICollection<Dimension> Dimensions { get; set; }
        public virtual ICollection<Dimension> Dimensions1 { get; set; }
        public virtual ICollection<Fact> Facts { get; set; }
        public virtual ICollection<Label> Labels { get; set; }
        public virtual ReportElementCategory ReportElementCategory { get; set; }
        public virtual ICollection<Rule> Rules { get; set; }
        public virtual ICollection<RuleVariable> RuleVariables { get; set; }

        /// <summary>
        /// Orders by Name alone with culture-sensitive String.Compare and ignores Prefix, so
        /// "a:Cash" and "b:Cash" compare as equal. Any argument that is not a Term leaves other
        /// null, and reading other.Name then throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Term other = obj as Term;
            return String.Compare(this.Name, other.Name);
        }

        /// <summary>
        /// Joins Prefix and Name with a colon, so "us-gaap" and "Assets" give "us-gaap:Assets".
        /// string.Format writes a null Prefix as empty, which gives ":Assets".
        /// </summary>
        public string GetQName()
        {
            return string.Format("{0}:{1}", Prefix, Name);
        }
    }
}

namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    
    public class Unit
    {
        public Unit()
        {
            this.Facts = new HashSet<Fact>();
        }
    
        public long ID { get; set; }
        public Nullable<long> ReportID { get; set; }
        public string UnitId { get; set; }
        public Nullable<long> UnitType { get; set; }
        public Nullable<long> Measure1 { get; set; }
        public Nullable<long> Measure2 { get; set; }
        public Nullable<int> Scale { get; set; }
    
        public virtual ICollection<Fact> Facts { get; set; }
        public virtual Report Report { get; set; }
        public virtual UnitMeasure UnitMeasure { get; set; }
        public virtual UnitMeasure UnitMeasure1 { get; set; }
        public virtual UnitType UnitType1 { get; set; }


        #region Override
        /// <summary>
        /// Writes every measure with its namespace prefix, "xbrl" included, unlike GetUnitString.
        /// For example, type 3 with iso4217/USD over xbrl/shares gives "iso4217:USD/xbrl:shares". A
        /// null or unknown UnitType returns an empty string.
        /// </summary>
        public override string ToString()
        {
            string retVal = string.Empty;

            // UnitType is a nullable long, so a null value matches none of the int cases and falls
            // to default.
            switch (UnitType)
            {
                case 1:
                    retVal = string.Format("{0}:{1}",
                            this.UnitMeasure.MeasureNamespace,
                            this.UnitMeasure.MeasureValue);
                    break;
                case 2:
                    retVal = this.UnitMeasure.MeasureNamespace + ":" + this.UnitMeasure.MeasureValue +
                        "*" + this.UnitMeasure1.MeasureNamespace + ":" + this.UnitMeasure1.MeasureValue;
                    break;
                case 3:
                    retVal = string.Format("{0}:{1}",
                        this.UnitMeasure.MeasureNamespace,
                        this.UnitMeasure.MeasureValue)
                        + "/" + string.Format("{0}:{1}",
                        this.UnitMeasure1.MeasureNamespace,
                        this.UnitMeasure1.MeasureValue);
                    break;
                default:
                    break;
            }
            return retVal;
        }

        #endregion
        /// <summary>
        /// Joins namespace and value with no separator, joins the two measures with "_" and
        /// prefixes "U_". For example, iso4217/USD with xbrl/shares gives "U_iso4217USD_xbrlshares"
        /// for both type 2 and type 3, so the id does not tell a product from a quotient. An
        /// unknown type gives just "U_".
        /// </summary>
        public string GetUnitId()
        {
            string retVal = string.Empty;

            switch (UnitType)
            {
                case 1:
                    retVal = string.Format("{0}{1}",
                            this.UnitMeasure.MeasureNamespace,
                            this.UnitMeasure.MeasureValue);
                    break;
                case 2:
                    retVal = this.UnitMeasure.MeasureNamespace + this.UnitMeasure.MeasureValue +
                        "_" + this.UnitMeasure1.MeasureNamespace + this.UnitMeasure1.MeasureValue;
                    break;
                case 3:
                    retVal = string.Format("{0}{1}",
                        this.UnitMeasure.MeasureNamespace,
                        this.UnitMeasure.MeasureValue)
                        + "_" + this.UnitMeasure1.MeasureNamespace + this.UnitMeasure1.MeasureValue;
                    break;
                default:
                    break;
            }
            return string.Format("U_{0}" , retVal);
        }

        /// <summary>
        /// Reading gives the short text form and writing parses it. A write re-derives UnitType and
        /// replaces the measure objects the text names.
        /// </summary>
        public string UnitString 
        { 
            get { return GetUnitString(); }
            set { SetUnitString(value); }
        }
        /// <summary>
        /// Same layout as ToString, but the helpers drop the "xbrl" prefix. For example,
        /// iso4217/USD over xbrl/shares gives "iso4217:USD/shares", which SetUnitString reads back
        /// into the same parts.
        /// </summary>
        public string GetUnitString()
        {
            string retVal = string.Empty;

            switch (UnitType)
            {
                case 1:
                    retVal = GetMeasureString();
                    break;
                case 2:
                    retVal = GetMeasureString() + "*" + GetMeasure1String();
                    break;
                case 3:
                    retVal = GetMeasureString() + "/" + GetMeasure1String();
                    break;
                default:
                    break;
            }
            return retVal;
        }

        public string GetMeasureString()
        {
            // The comparison is ordinal and case-sensitive, so only the exact namespace "xbrl"
            // loses its prefix. UnitMeasure must be set, or this line throws.
            if (this.UnitMeasure.MeasureNamespace != "xbrl")
                return string.Format("{0}:{1}",
                this.UnitMeasure.MeasureNamespace,
                this.UnitMeasure.MeasureValue);
            else
                return string.Format("{0}",  this.UnitMeasure.MeasureValue);
        }
        public string GetMeasure1String()
        {
            // The second measure is read only for products and quotients. Any other type returns
            // empty without touching UnitMeasure1.
            if (UnitType == 2 || UnitType == 3)
                if (this.UnitMeasure1.MeasureNamespace != "xbrl")
                    return string.Format("{0}:{1}",
                    this.UnitMeasure1.MeasureNamespace,
                    this.UnitMeasure1.MeasureValue);
                else
                    return string.Format("{0}", this.UnitMeasure1.MeasureValue);
            else return string.Empty;
        }
        public void SetUnitString(string val)
        {
            // Null or empty text leaves the unit unchanged.
            if (string.IsNullOrEmpty(val)) return;
            // '*' is tested before '/', so "a*b/c" becomes a product whose second part is "b/c".
            // That part has no colon, so it is stored as value "b/c" under "xbrl".
            if (val.IndexOf('*') > -1)
            {
                this.UnitType = 2;
                // Only the first two pieces are used, so "a*b*c" keeps a and b and drops c. Text
                // that ends at the '*', such as "a*", still gives two pieces, and the second is
                // empty.
                string[] parts = val.Split('*');
                string part1 = parts[0].Trim();
                string part2 = parts[1].Trim();
                // A first measure with no prefix, such as "pure" as GetMeasureString writes it, is
                // stored under the "xbrl" namespace like the second one.
                string[] subparts = part1.Split(':');
                this.UnitMeasure = new UnitMeasure();
                this.UnitMeasure.MeasureNamespace = subparts.Length == 2 ? subparts[0].Trim() : "xbrl";
                // The value comes from index 1 only for an exact "ns:value" pair. Text such as
                // "x:y:z" has three pieces, so it is stored as namespace "xbrl" with value "x".
                this.UnitMeasure.MeasureValue = subparts[subparts.Length == 2 ? 1 : 0].Trim();
                string[] subparts2 = part2.Split(':');
                this.UnitMeasure1 = new UnitMeasure();
                if (subparts2.Length == 2)
                {
                    this.UnitMeasure1.MeasureNamespace = subparts2[0].Trim();
                    this.UnitMeasure1.MeasureValue = subparts2[1].Trim();
                }
                else
                {
                    this.UnitMeasure1.MeasureNamespace = "xbrl";
                    this.UnitMeasure1.MeasureValue = subparts2[0].Trim();
                }
            }
            else if (val.IndexOf('/') > -1)
            {
                this.UnitType = 3;
                // Parsed the same way as the product branch, with one UnitMeasure for the
                // numerator and one for the denominator.
                string[] parts = val.Split('/');
                string part1 = parts[0].Trim();
                string part2 = parts[1].Trim();
                // As with products, a numerator with no prefix goes under the "xbrl" namespace.
                string[] subparts = part1.Split(':');
                this.UnitMeasure = new UnitMeasure();
                this.UnitMeasure.MeasureNamespace = subparts.Length == 2 ? subparts[0].Trim() : "xbrl";
                this.UnitMeasure.MeasureValue = subparts[subparts.Length == 2 ? 1 : 0].Trim();
                string[] subparts2 = part2.Split(':');
                this.UnitMeasure1 = new UnitMeasure();
                if (subparts2.Length == 2)
                {
                    this.UnitMeasure1.MeasureNamespace = subparts2[0].Trim();
                    this.UnitMeasure1.MeasureValue = subparts2[1].Trim();
                }
                else
                {
                    this.UnitMeasure1.MeasureNamespace = "xbrl";
                    this.UnitMeasure1.MeasureValue = subparts2[0].Trim();
                }
            }
            else
            {
                // "iso4217:USD" gives namespace iso4217 and value USD, and "pure" gives xbrl and
                // pure. UnitMeasure1 is not cleared here, so a measure from an earlier product or
                // quotient stays attached.
                this.UnitType = 1;
                string[] parts = val.Split(':');
                this.UnitMeasure = new UnitMeasure();
                if (parts.Length == 2)
                {
                    this.UnitMeasure.MeasureNamespace = parts[0].Trim();
                    this.UnitMeasure.MeasureValue = parts[1].Trim();
                }
                else
                {
                    this.UnitMeasure.MeasureNamespace = "xbrl";
                    this.UnitMeasure.MeasureValue = parts[0].Trim();
                }
            }
        }

        /// <summary>
        /// Type and Scale must match first, and nullable comparison treats two nulls as equal.
        /// After that, only the measures the type uses are compared, through UnitMeasure.Equals on
        /// value and namespace. A null measure on this side skips its check, so it matches
        /// anything. A null or unknown type returns true once type and scale agree.
        /// </summary>
        public bool ValueEquals(object obj)
        {
            if (!(obj is Unit)) return false;

            Unit other = obj as Unit;
            if (UnitType != other.UnitType) return false;
            if (Scale != other.Scale) return false;
            switch (UnitType)
            {

                case 1:
                    if (UnitMeasure != null && !UnitMeasure.Equals(other.UnitMeasure)) return false;
                    break;
                case 2:
                    if (UnitMeasure != null && !UnitMeasure.Equals(other.UnitMeasure)) return false;
                    if (UnitMeasure1 != null && !UnitMeasure1.Equals(other.UnitMeasure1)) return false;
                    break;
                case 3:
                    if (UnitMeasure != null && !UnitMeasure.Equals(other.UnitMeasure)) return false;
                    if (UnitMeasure1 != null && !UnitMeasure1.Equals(other.UnitMeasure1)) return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Defers to ValueEquals, which repeats the same type check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Unit)) return false;

            return ValueEquals(obj);
        }

        /// <summary>
        /// Keeps the identity hash from object, while Equals compares values.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks only the first measure: a missing UnitMeasure or an empty MeasureValue counts as
        /// null, whatever UnitMeasure1 holds.
        /// </summary>
        public bool IsNull()
        {
            if (UnitMeasure == null || String.IsNullOrEmpty(UnitMeasure.MeasureValue))
                return true;
            return false;
        }
    }
}

namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    
    public class UnitMeasure
    {
        /// <summary>
        /// Both collections start empty, so a new measure can be linked to units right away.
        /// </summary>
        public UnitMeasure()
        {
            this.Units = new HashSet<Unit>();
            this.Units1 = new HashSet<Unit>();
        }
    
        public long ID { get; set; }
        public string MeasureSchema { get; set; }
        public string MeasureValue { get; set; }
        public string MeasureDescription { get; set; }
        public string MeasureNamespace { get; set; }
    
        public virtual ICollection<Unit> Units { get; set; }
        public virtual ICollection<Unit> Units1 { get; set; }

        /// <summary>
        /// Compares only MeasureValue and MeasureNamespace with ordinal string equality. ID,
        /// MeasureSchema and MeasureDescription are ignored, so two rows with different IDs can be
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is UnitMeasure)) return false;

            UnitMeasure other = obj as UnitMeasure;
            if (MeasureValue != other.MeasureValue) return false;
            if (MeasureNamespace != other.MeasureNamespace) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Orders by MeasureSchema, then MeasureValue, then MeasureNamespace, with
        /// culture-sensitive String.Compare, where null sorts before any string. The schema takes
        /// part here but not in Equals, so two measures that Equals accepts can still compare as
        /// nonzero. A null other throws.
        /// </summary>
        public int CompareValue(UnitMeasure other)
        {
            int retVal = string.Compare(MeasureSchema, other.MeasureSchema);
            if (retVal != 0) return retVal;

            retVal = string.Compare(MeasureValue, other.MeasureValue);
            if (retVal != 0) return retVal;

            

            return string.Compare(MeasureNamespace, other.MeasureNamespace);
        }
    }
}

namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    
    public class UnitType
    {
        /// <summary>
        /// Lookup row for a unit type, with its collection of units started empty.
        /// </summary>
        public UnitType()
        {
            this.Units = new HashSet<Unit>();
        }
    
        public long ID { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<Unit> Units { get; set; }
    }
}

namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    
    public class XBRLCategory
    {
        /// <summary>
        /// Lookup row for a category, with its collection of arcroles started empty.
        /// </summary>
        public XBRLCategory()
        {
            this.AssociationArcroles = new HashSet<AssociationArcrole>();
        }
    
        public long ID { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<AssociationArcrole> AssociationArcroles { get; set; }
    }
}
