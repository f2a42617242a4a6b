namespace UniversalMigrator.Storage;

/// <summary>
/// The fixed texts the store builds ids, comments and subjects from. The files read them as
/// Data.Name or, through the project's global using static, by name alone.
/// </summary>
internal static class Data
{
	/// <summary>The value of a text that holds nothing.</summary>
	public const string None = "";

	/// <summary>The blank text a reference compares with when it points nowhere.</summary>
	public const string Null = "";

	/// <summary>Joins the parts of an aggregate id, e.g. "A,B".</summary>
	public const string SeparatorComma = ",";

	/// <summary>Put before a frame's result id in its debugger display.</summary>
	public const string DoubleColon = "::";

	/// <summary>Stands in for a blank part of an aggregate id, so the part keeps its place.</summary>
	public const string SpacePeriod = " .";

	/// <summary>The first part of an id made from a hash.</summary>
	public const string FromHash_0 = "FromHash";

	/// <summary>A double quote.</summary>
	public const string Q = "\"";

	public const string Original = nameof(Original);

	public const string Value_3 = "Value";

	public const string Message_1 = "Message";

	/// <summary>Put before a payment id in a subject, "RE: 42".</summary>
	public const string Re = "RE: ";

	public const string UnappliedFunds_1 = "Unapplied funds";

	/// <summary>Joins the parts of a subject, "Unapplied funds - RE: 42".</summary>
	public const string Hyphen = " - ";
}
