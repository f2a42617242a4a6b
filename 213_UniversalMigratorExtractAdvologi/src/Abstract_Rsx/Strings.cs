namespace Abstract_Rsx;

/// <summary>
/// The shared resource strings the content agents name; the resource file is not in this
/// repository, so each holds the text its name gives.
/// </summary>
internal static class Strings
{
	public const string Empty = "";
	public const string Period = ".";
	public const string Default = "Default";
}
