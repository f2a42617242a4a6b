/*
 * Collects fixed data type identifiers, each a string with a "d:" prefix, under readable names.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class PropertyDataTypes
{
	/// <summary>
	/// Each member is get-only with an initializer, so its value is set once and cannot be
	/// reassigned.
	/// </summary>
	public static string Any { get; } = "d:any";

	public static string Bool { get; } = "d:boolean";

	public static string Category { get; } = "d:category";

	public static string Content { get; } = "d:content";

	public static string Date { get; } = "d:date";

	public static string DateTime { get; } = "d:datetime";

	public static string Double { get; } = "d:double";

	public static string Float { get; } = "d:float";

	public static string Int { get; } = "d:int";

	public static string Locale { get; } = "d:locale";

	public static string Long { get; } = "d:long";

	public static string NodeRef { get; } = "d:noderef";

	public static string Period { get; } = "d:period";

	public static string Text { get; } = "d:text";

	/// <summary>
	/// The name and the identifier differ here: TextMl holds d:mltext, so search by the string.
	/// </summary>
	public static string TextMl { get; } = "d:mltext";
}
