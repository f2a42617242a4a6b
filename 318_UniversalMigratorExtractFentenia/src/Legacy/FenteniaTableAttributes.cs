namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Names the table of the Fentenia database that a record is read from, as the record's query
/// reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
internal sealed class FenteniaLegacyAttribute(string TableName) : Attribute
{
	public string TableName { get; } = TableName;
}

/// <summary>
/// Names the table of the Fentenia database that a record's legend (its links and lexicon rows) is
/// read from; an empty name where the record spans several.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
internal sealed class FenteniaForLegendAttribute(string TableName) : Attribute
{
	public string TableName { get; } = TableName;
}
