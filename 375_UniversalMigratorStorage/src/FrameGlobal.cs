namespace UniversalMigrator.Storage;

public static class FrameGlobal
{
	/// <summary>
	/// The value of a text member that holds nothing.
	/// </summary>
	public static string EmptyString => "";
}
