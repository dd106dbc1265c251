/*
 * The Entity Framework DbContext over the reporting tables. It exposes one DbSet per entity class,
 * and OnModelCreating builds the model explicitly: table names, renamed columns, unmapped computed
 * properties and every relationship. The static constructor turns off database initialization
 * before any instance exists, so the context only uses tables that already exist and never creates
 * or alters them. Each instance connects through the "SBRMEntities" connection string in the
 * application configuration.
 */
namespace Garbebex.Data
{
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;

    /// <summary>
    /// The reporting database (connection string "SBRMEntities"). No initializer runs:
    /// Tools > Create New DB makes the tables with Resources.scriptSBRM.
    /// </summary>
    public class SBRMEntities : DbContext
    {
        /// <summary>
        /// Runs once before the first instance. With a null initializer EF neither checks nor
        /// creates the database, so a mismatch between model and tables is not caught at startup.
        /// </summary>
        static SBRMEntities()
        {
            Database.SetInitializer<SBRMEntities>(null);
        }

        /// <summary>
        /// With the "name=" form EF requires that connection string in configuration and throws if
        /// it is missing, instead of making up a database by convention.
        /// </summary>
        public SBRMEntities()
            : base("name=SBRMEntities")
        {
        }

        /// <summary>
        /// Each set queries and saves one table. Related rows are reached through the entities'
        /// virtual navigation properties.
        /// </summary>
        public virtual DbSet<AssociationArcrole> AssociationArcroles { get; set; }
        public virtual DbSet<Association> Associations { get; set; }
        public virtual DbSet<BalanceType> BalanceTypes { get; set; }
        public virtual DbSet<BaseInformation> BaseInformations { get; set; }
        public virtual DbSet<CalculationPolarity> CalculationPolarities { get; set; }
        public virtual DbSet<CalendarPeriodType> CalendarPeriodTypes { get; set; }
        public virtual DbSet<Context> Contexts { get; set; }
        public virtual DbSet<DataType> DataTypes { get; set; }
        public virtual DbSet<Dimension> Dimensions { get; set; }
        public virtual DbSet<Fact> Facts { get; set; }
        public virtual DbSet<Label> Labels { get; set; }
        public virtual DbSet<Language> Languages { get; set; }
        public virtual DbSet<Period> Periods { get; set; }
        public virtual DbSet<ReportElementCategory> ReportElementCategories { get; set; }
        public virtual DbSet<Report> Reports { get; set; }
        public virtual DbSet<Role> Roles { get; set; }
        public virtual DbSet<Rule> Rules { get; set; }
        public virtual DbSet<RuleType> RuleTypes { get; set; }
        public virtual DbSet<RuleVariable> RuleVariables { get; set; }
        public virtual DbSet<Structure> Structures { get; set; }
        public virtual DbSet<TaxonomyCode> TaxonomyCodes { get; set; }
        public virtual DbSet<Term> Terms { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<UnitMeasure> UnitMeasures { get; set; }
        public virtual DbSet<UnitType> UnitTypes { get; set; }
        public virtual DbSet<XBRLCategory> XBRLCategories { get; set; }

        /// <summary>
        /// Tables are named after their class except the five plural ones; every FK column keeps
        /// its name and is paired with its navigation and inverse collection.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would expect plural table names such as "Contexts" and "Periods".
            // With it the tables take the class name, except the five set below.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Entity<Term>().ToTable("Terms");
            modelBuilder.Entity<Label>().ToTable("Labels");
            modelBuilder.Entity<Structure>().ToTable("Structures");
            modelBuilder.Entity<Association>().ToTable("Associations");
            modelBuilder.Entity<Rule>().ToTable("Rules");
            // Properties that carry a "1" suffix to avoid their class's name are mapped back to
            // the plain column name.
            modelBuilder.Entity<Language>().Property(x => x.Language1).HasColumnName("Language");
            modelBuilder.Entity<Label>().Property(x => x.Label1).HasColumnName("Label");
            // The grid's text properties are worked out from the mapped columns.
            modelBuilder.Entity<Context>().Ignore(x => x.ReportingEntityAspect).Ignore(x => x.CalendarPeriodAspect);
            // If any of these stayed mapped, EF would expect a column of that name in the table.
            modelBuilder.Entity<Unit>().Ignore(x => x.UnitString);

            // Each key property is paired with its navigation explicitly. By convention EF would
            // look for a key named after the navigation, such as "TaxonomyCodeID", not find Code,
            // and add a column of its own.
            modelBuilder.Entity<BaseInformation>().HasOptional(x => x.TaxonomyCode).WithMany(x => x.BaseInformations).HasForeignKey(x => x.Code);
            modelBuilder.Entity<BaseInformation>().HasOptional(x => x.Language).WithMany(x => x.BaseInformations).HasForeignKey(x => x.DefaultLanguage);

            // Term's key properties Category, DataType, BalanceType and PeriodType each feed the
            // Terms collection of one lookup class.
            modelBuilder.Entity<Term>().HasOptional(x => x.ReportElementCategory).WithMany(x => x.Terms).HasForeignKey(x => x.Category);
            modelBuilder.Entity<Term>().HasOptional(x => x.DataType1).WithMany(x => x.Terms).HasForeignKey(x => x.DataType);
            modelBuilder.Entity<Term>().HasOptional(x => x.BalanceType1).WithMany(x => x.Terms).HasForeignKey(x => x.BalanceType);
            modelBuilder.Entity<Term>().HasOptional(x => x.CalendarPeriodType).WithMany(x => x.Terms).HasForeignKey(x => x.PeriodType);

            // The three keys of Label, each paired with its differently named navigation.
            modelBuilder.Entity<Label>().HasOptional(x => x.Term1).WithMany(x => x.Labels).HasForeignKey(x => x.Term);
            modelBuilder.Entity<Label>().HasOptional(x => x.Language1).WithMany(x => x.Labels).HasForeignKey(x => x.Language);
            modelBuilder.Entity<Label>().HasOptional(x => x.Role).WithMany(x => x.Labels).HasForeignKey(x => x.LabelRole);

            modelBuilder.Entity<Association>().HasOptional(x => x.Structure).WithMany(x => x.Associations).HasForeignKey(x => x.StructureID);
            // There are two relationships from Association to Term, so WithMany names a different
            // inverse for each. Otherwise EF could not tell which collection belongs to which key.
            modelBuilder.Entity<Association>().HasOptional(x => x.Term).WithMany(x => x.Associations).HasForeignKey(x => x.ParentTerm);
            modelBuilder.Entity<Association>().HasOptional(x => x.Term1).WithMany(x => x.Associations1).HasForeignKey(x => x.ChildTerm);
            modelBuilder.Entity<Association>().HasOptional(x => x.AssociationArcrole).WithMany(x => x.Associations).HasForeignKey(x => x.AssociationRole);
            modelBuilder.Entity<Association>().HasOptional(x => x.Role).WithMany(x => x.Associations).HasForeignKey(x => x.PreferredLabelRole);
            modelBuilder.Entity<Association>().HasOptional(x => x.CalculationPolarity1).WithMany(x => x.Associations).HasForeignKey(x => x.CalculationPolarity);
            // Arcroles point at XBRLCategory through Category, which makes
            // XBRLCategory.AssociationArcroles.
            modelBuilder.Entity<AssociationArcrole>().HasOptional(x => x.XBRLCategory).WithMany(x => x.AssociationArcroles).HasForeignKey(x => x.Category);

            // A Rule hangs optionally off a RuleType, a Structure and a Term. RuleVariable links a
            // Rule to Terms.
            modelBuilder.Entity<Rule>().HasOptional(x => x.RuleType1).WithMany(x => x.Rules).HasForeignKey(x => x.RuleType);
            modelBuilder.Entity<Rule>().HasOptional(x => x.Structure).WithMany(x => x.Rules).HasForeignKey(x => x.StructureID);
            modelBuilder.Entity<Rule>().HasOptional(x => x.Term).WithMany(x => x.Rules).HasForeignKey(x => x.TermID);
            modelBuilder.Entity<RuleVariable>().HasOptional(x => x.Rule).WithMany(x => x.RuleVariables).HasForeignKey(x => x.RuleID);
            modelBuilder.Entity<RuleVariable>().HasOptional(x => x.Term).WithMany(x => x.RuleVariables).HasForeignKey(x => x.TermID);

            // These are the keys that Context reads when it compares and copies contexts.
            // Dimension has two Term keys, paired like Association's.
            modelBuilder.Entity<Context>().HasOptional(x => x.Period).WithMany(x => x.Contexts).HasForeignKey(x => x.PeriodID);
            modelBuilder.Entity<Dimension>().HasOptional(x => x.Context).WithMany(x => x.Dimensions).HasForeignKey(x => x.ContextID);
            modelBuilder.Entity<Dimension>().HasOptional(x => x.Term).WithMany(x => x.Dimensions).HasForeignKey(x => x.DimensionTerm);
            modelBuilder.Entity<Dimension>().HasOptional(x => x.Term1).WithMany(x => x.Dimensions1).HasForeignKey(x => x.MemberTerm);
            // Fact points at its Context, its concept Term and its Unit.
            modelBuilder.Entity<Fact>().HasOptional(x => x.Context).WithMany(x => x.Facts).HasForeignKey(x => x.ContextID);
            modelBuilder.Entity<Fact>().HasOptional(x => x.Term).WithMany(x => x.Facts).HasForeignKey(x => x.Concept);
            modelBuilder.Entity<Fact>().HasOptional(x => x.Unit).WithMany(x => x.Facts).HasForeignKey(x => x.UnitID);

            // Unit has two measure keys, Measure1 and Measure2. As with Association's terms, they
            // pair with UnitMeasure and UnitMeasure1 and the separate inverses Units and Units1.
            modelBuilder.Entity<Unit>().HasOptional(x => x.Report).WithMany(x => x.Units).HasForeignKey(x => x.ReportID);
            modelBuilder.Entity<Unit>().HasOptional(x => x.UnitType1).WithMany(x => x.Units).HasForeignKey(x => x.UnitType);
            modelBuilder.Entity<Unit>().HasOptional(x => x.UnitMeasure).WithMany(x => x.Units).HasForeignKey(x => x.Measure1);
            modelBuilder.Entity<Unit>().HasOptional(x => x.UnitMeasure1).WithMany(x => x.Units1).HasForeignKey(x => x.Measure2);
        }
    }
}
