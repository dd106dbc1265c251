namespace Garbebex.Data
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class Context
    {
        public Context()
        {
            this.Dimensions = new HashSet<Dimension>();
            this.Facts = new HashSet<Fact>();
        }

        public long ID { get; set; }
        public string EntitySchema { get; set; }
        public string EntityValue { get; set; }
        public Nullable<long> PeriodID { get; set; }

        public virtual ICollection<Dimension> Dimensions { get; set; }
        public virtual ICollection<Fact> Facts { get; set; }
        public virtual Period Period { get; set; }

        /// <summary>
        /// Everything Equals compares, as one text: entity, period, then the dimension/member
        /// pairs in a fixed order, so contexts equal in value give the same text.
        /// </summary>
        private string GetValueString()
        {
            var pairs = Dimensions.Select(d => d.DimensionTerm + "=" + d.MemberTerm).OrderBy(p => p, StringComparer.Ordinal);
            return string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3:yyyy-MM-dd}|{4:yyyy-MM-dd}|{5}",
                EntitySchema, EntityValue, Period.PeriodType, Period.StartDate, Period.EndDate, string.Join(";", pairs));
        }

        /// <summary>
        /// "C_" and the SHA-1 of the value text in hex: a valid XML id, the same for contexts
        /// equal in value.
        /// </summary>
        public string GetContextIDString()
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(GetValueString()));
                return "C_" + BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// A new context with the same entity, a new period with the same values and copies of
        /// the dimensions pointing at the copy; facts are not copied.
        /// </summary>
        public Context Copy()
        {
            Context copy = new Context();
            copy.EntitySchema = EntitySchema;
            copy.EntityValue = EntityValue;
            copy.Period = new Period { PeriodType = Period.PeriodType, StartDate = Period.StartDate, EndDate = Period.EndDate };
            foreach (Dimension d in Dimensions)
                copy.AddDimension(new Dimension { DimensionTerm = d.DimensionTerm, MemberTerm = d.MemberTerm, Sequence = d.Sequence });
            return copy;
        }

        public void AddDimension(Dimension d)
        {
            d.Context = this;
            this.Dimensions.Add(d);
        }

        /// <summary>
        /// "value | scheme" of the entity identifier; both empty gives an empty string.
        /// </summary>
        public string ReportingEntityAspect
        {
            get
            {
                if (string.IsNullOrEmpty(EntityValue) && string.IsNullOrEmpty(EntitySchema)) return string.Empty;
                return string.Format("{0} | {1}", EntityValue, EntitySchema);
            }
            set
            {
                // As with Unit.UnitString, empty input leaves the entity as it was; text without
                // '|' changes only the value.
                if (string.IsNullOrEmpty(value)) return;
                string[] parts = value.Split('|');
                EntityValue = parts[0].Trim();
                if (parts.Length > 1) EntitySchema = parts[1].Trim();
            }
        }

        /// <summary>
        /// "yyyy-MM-dd" for an instant (PeriodType 1), "yyyy-MM-dd/yyyy-MM-dd" for a duration
        /// (PeriodType 2); setting text with a '/' makes a duration, without one an instant.
        /// </summary>
        public string CalendarPeriodAspect
        {
            get
            {
                switch (Period.PeriodType)
                {
                    case 1:
                        return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}", Period.StartDate);
                    case 2:
                        return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}/{1:yyyy-MM-dd}", Period.StartDate, Period.EndDate);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                string[] parts = value.Split('/');
                Period.StartDate = DateTime.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
                if (parts.Length > 1)
                {
                    Period.PeriodType = 2;
                    Period.EndDate = DateTime.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
                }
                else
                {
                    Period.PeriodType = 1;
                    Period.EndDate = null;
                }
            }
        }

        public override bool Equals(object obj)
        {
            Context other = obj as Context;
            if (other == null) return false;
            return GetValueString() == other.GetValueString();
        }

        /// <summary>
        /// Reference-based hash despite the value-based Equals, as in Unit.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
