namespace UniversalMigrator.Extract.TeamConnect.Legacy;

// The pieces that the records' own ToString puts around their members: "Contact { Id = 5, … }".

internal partial record Contact
{
	private const string Type = nameof(Contact);
	private const string Space = " ";
	private const string Comma = ", ";
	private const string Assign = " = ";
	private const string CloseCurlyBracket = "}";
}

internal partial record CountryPreset
{
	private const string Type = nameof(CountryPreset);
	private const string Space = " ";
	private const string Comma = ", ";
	private const string Assign = " = ";
	private const string CloseCurlyBracket = "}";
}
