namespace UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;

partial record CustomAddressField
{
	/// <summary>
	/// How many numbered custom address slots a row carries; the parsers read slots 1 to 8.
	/// </summary>
	public const int MaxFields = 8;
}
