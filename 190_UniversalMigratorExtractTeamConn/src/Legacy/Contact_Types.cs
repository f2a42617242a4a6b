namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal static class Contact_Types
{
	/// <summary>
	/// The contact type by its name, in any case; a blank or unknown name is Unknown.
	/// </summary>
	public static Contact_Type Parse(string? Input) => Enum.TryParse(Input?.Trim(), true, out Contact_Type Result) && Enum.IsDefined(Result) ? Result : Contact_Type.Unknown;
}
