namespace UniversalMigrator.Extract.LandeTro.Legacy;

internal static class AddressParentTypes
{
	/// <summary>
	/// The kind of record an address row belongs to, named as the member is ("Client" or "Matter",
	/// in any case, white space aside); anything else, null included, is Unknown.
	/// </summary>
	public static AddressParentType Parse(string? Input) => Enum.TryParse<AddressParentType>(Input?.Trim(), true, out var Result) && Enum.IsDefined(Result) ? Result : AddressParentType.Unknown;
}
