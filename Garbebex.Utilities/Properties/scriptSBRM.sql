-- The reporting database on SQLite, run by DBUtility.CreateDB through the SQL Server stand-in.
-- A composite format string: {0} is the ApplicationData folder; literal braces must be doubled.
-- Declared types give back the entities' CLR types: INTEGER long, INT int, TEXT string, DATETIME DateTime.
-- Running it over an existing database keeps its tables and rows.
ATTACH DATABASE '{0}/SBRM.sqlite' AS SBRM;
BEGIN;
CREATE TABLE IF NOT EXISTS SBRM.ReportElementCategory (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT);
CREATE TABLE IF NOT EXISTS SBRM.DataType (ID INTEGER PRIMARY KEY AUTOINCREMENT, FriendlyDataType TEXT, TechnicalDataType TEXT);
CREATE TABLE IF NOT EXISTS SBRM.BalanceType (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT);
CREATE TABLE IF NOT EXISTS SBRM.CalendarPeriodType (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT);
CREATE TABLE IF NOT EXISTS SBRM.TaxonomyCode (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT);
CREATE TABLE IF NOT EXISTS SBRM.Language (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, Language TEXT);
CREATE TABLE IF NOT EXISTS SBRM.Role (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, RoleURI TEXT);
CREATE TABLE IF NOT EXISTS SBRM.XBRLCategory (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS SBRM.AssociationArcrole (ID INTEGER PRIMARY KEY AUTOINCREMENT, Arcrole TEXT, Category INTEGER);
CREATE TABLE IF NOT EXISTS SBRM.CalculationPolarity (ID INTEGER PRIMARY KEY AUTOINCREMENT, Description TEXT);
CREATE TABLE IF NOT EXISTS SBRM.RuleType (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT);
CREATE TABLE IF NOT EXISTS SBRM.UnitType (ID INTEGER PRIMARY KEY AUTOINCREMENT, Value TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS SBRM.BaseInformation (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code INTEGER, NamespacePrefix TEXT, NamespaceIdentifier TEXT,
    SchemaName TEXT, SchemaLocation TEXT, DefaultLanguage INTEGER, TaxonomyDescription TEXT);
CREATE TABLE IF NOT EXISTS SBRM.Terms (ID INTEGER PRIMARY KEY AUTOINCREMENT, Category INTEGER, StandardLabel TEXT, Prefix TEXT, Name TEXT,
    DataType INTEGER, BalanceType INTEGER, PeriodType INTEGER);
CREATE TABLE IF NOT EXISTS SBRM.Labels (ID INTEGER PRIMARY KEY AUTOINCREMENT, Term INTEGER, Language INTEGER, LabelRole INTEGER, Label TEXT);
CREATE TABLE IF NOT EXISTS SBRM.Structures (ID INTEGER PRIMARY KEY AUTOINCREMENT, Identifier TEXT, Title TEXT, Sequence INT);
CREATE TABLE IF NOT EXISTS SBRM.Associations (ID INTEGER PRIMARY KEY AUTOINCREMENT, StructureType INTEGER, StructureID INTEGER, ParentTerm INTEGER,
    ChildTerm INTEGER, AssociationRole INTEGER, PreferredLabelRole INTEGER, CalculationPolarity INTEGER, Sequence INT);
CREATE TABLE IF NOT EXISTS SBRM.Rules (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, RuleText TEXT, RuleType INTEGER, StructureID INTEGER, TermID INTEGER);
CREATE TABLE IF NOT EXISTS SBRM.RuleVariable (ID INTEGER PRIMARY KEY AUTOINCREMENT, RuleID INTEGER, TermID INTEGER);
CREATE TABLE IF NOT EXISTS SBRM.Report (ID INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE IF NOT EXISTS SBRM.UnitMeasure (ID INTEGER PRIMARY KEY AUTOINCREMENT, MeasureSchema TEXT, MeasureValue TEXT, MeasureDescription TEXT, MeasureNamespace TEXT);
CREATE TABLE IF NOT EXISTS SBRM.Unit (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReportID INTEGER, UnitId TEXT, UnitType INTEGER, Measure1 INTEGER, Measure2 INTEGER, Scale INT);
CREATE TABLE IF NOT EXISTS SBRM.Period (ID INTEGER PRIMARY KEY AUTOINCREMENT, PeriodType INTEGER, StartDate DATETIME, EndDate DATETIME);
CREATE TABLE IF NOT EXISTS SBRM.Context (ID INTEGER PRIMARY KEY AUTOINCREMENT, EntitySchema TEXT, EntityValue TEXT, PeriodID INTEGER);
CREATE TABLE IF NOT EXISTS SBRM.Dimension (ID INTEGER PRIMARY KEY AUTOINCREMENT, ContextID INTEGER, DimensionTerm INTEGER, MemberTerm INTEGER, Sequence INT);
CREATE TABLE IF NOT EXISTS SBRM.Fact (ID INTEGER PRIMARY KEY AUTOINCREMENT, ContextID INTEGER, Concept INTEGER, UnitID INTEGER, FactId TEXT, FactValue TEXT,
    Rounding TEXT, Sequence INT);
CREATE TABLE IF NOT EXISTS SBRM.ParentheticalExplanation (ID INTEGER PRIMARY KEY AUTOINCREMENT, FactID INTEGER, Explanation TEXT);

INSERT OR IGNORE INTO SBRM.ReportElementCategory (ID, Value) VALUES (1, 'Hypercube'), (2, 'Dimension'), (3, 'Member'), (4, 'Line Items'), (5, 'Abstract'), (6, 'Concept');
INSERT OR IGNORE INTO SBRM.DataType (ID, FriendlyDataType, TechnicalDataType) VALUES
    (1, 'Monetary', 'xbrli:monetaryItemType'), (2, 'String', 'xbrli:stringItemType'), (3, 'Decimal', 'xbrli:decimalItemType'),
    (4, 'Integer', 'xbrli:integerItemType'), (5, 'Shares', 'xbrli:sharesItemType'), (6, 'Pure', 'xbrli:pureItemType'),
    (7, 'Date', 'xbrli:dateItemType'), (8, 'Boolean', 'xbrli:booleanItemType'), (9, 'Percent', 'num:percentItemType'),
    (10, 'Per Share', 'num:perShareItemType'), (11, 'Text Block', 'nonnum:textBlockItemType');
INSERT OR IGNORE INTO SBRM.BalanceType (ID, Value) VALUES (1, 'debit'), (2, 'credit');
INSERT OR IGNORE INTO SBRM.CalendarPeriodType (ID, Value) VALUES (1, 'instant'), (2, 'duration');
INSERT OR IGNORE INTO SBRM.TaxonomyCode (ID, Code) VALUES (1, 'LOCAL'), (2, 'EXTERNAL');
INSERT OR IGNORE INTO SBRM.Language (ID, Code, Language) VALUES (1, 'en-US', 'English'), (2, 'en-GB', 'English (United Kingdom)'),
    (3, 'nl-NL', 'Dutch'), (4, 'de-DE', 'German'), (5, 'fr-FR', 'French');
INSERT OR IGNORE INTO SBRM.Role (ID, Name, RoleURI) VALUES (1, 'label', 'http://www.xbrl.org/2003/role/label'),
    (2, 'periodStartLabel', 'http://www.xbrl.org/2003/role/periodStartLabel'), (3, 'terseLabel', 'http://www.xbrl.org/2003/role/terseLabel'),
    (4, 'totalLabel', 'http://www.xbrl.org/2003/role/totalLabel'), (5, 'periodEndLabel', 'http://www.xbrl.org/2003/role/periodEndLabel'),
    (6, 'verboseLabel', 'http://www.xbrl.org/2003/role/verboseLabel'), (7, 'documentation', 'http://www.xbrl.org/2003/role/documentation');
INSERT OR IGNORE INTO SBRM.XBRLCategory (ID, Value, Description) VALUES (1, 'Presentation', 'presentationLink'), (2, 'Calculation', 'calculationLink'),
    (3, 'Definition', 'definitionLink');
INSERT OR IGNORE INTO SBRM.AssociationArcrole (ID, Arcrole, Category) VALUES (1, 'http://www.xbrl.org/2003/arcrole/parent-child', 1),
    (2, 'http://www.xbrl.org/2003/arcrole/summation-item', 2), (3, 'http://xbrl.org/int/dim/arcrole/all', 3),
    (4, 'http://xbrl.org/int/dim/arcrole/notAll', 3), (5, 'http://xbrl.org/int/dim/arcrole/hypercube-dimension', 3),
    (6, 'http://xbrl.org/int/dim/arcrole/dimension-domain', 3), (7, 'http://xbrl.org/int/dim/arcrole/domain-member', 3),
    (8, 'http://www.xbrl.org/2003/arcrole/general-special', 3), (9, 'http://xbrl.org/int/dim/arcrole/dimension-default', 3);
INSERT OR IGNORE INTO SBRM.CalculationPolarity (ID, Description) VALUES (1, '1'), (2, '-1');
INSERT OR IGNORE INTO SBRM.RuleType (ID, Value) VALUES (1, 'Consistency'), (2, 'Derivation'), (3, 'Roll Forward'), (4, 'Member Aggregation'),
    (5, 'Adjustment'), (6, 'Variance'), (7, 'Nonstandard');
INSERT OR IGNORE INTO SBRM.UnitType (ID, Value, Description) VALUES (1, 'Single', 'One measure'), (2, 'Multiply', 'Product of two measures'),
    (3, 'Divide', 'Quotient of two measures');
COMMIT;
