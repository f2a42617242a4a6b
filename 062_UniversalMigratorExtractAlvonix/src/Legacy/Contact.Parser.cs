namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal partial record Contact
{
	/// <summary>
	/// Builds one Contact from the current row (its body stands beside the record's members).
	/// </summary>
	private static partial Contact Parser(DataReaderParserContext Context);
}
