namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

/// <summary>
/// The postfixes that tell a client's phone numbers, e-mail and postal addresses apart under the
/// one contact id.
/// </summary>
internal static class Tags
{
	public const string Main = "Main";
	public const string Work = "Work";
	public const string Fax = "Fax";
}
