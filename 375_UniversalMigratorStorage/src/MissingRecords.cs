/*
 * Holds fixed texts used for records that no longer exist at the export source, together with a
 * placeholder name for blanks.
 */
namespace UniversalMigrator.Storage;

public static class MissingRecords
{
	/// <summary>
	/// This comment text marks a record that was made up because the source no longer has it.
	/// </summary>
	public static string SynthesizedComment { get; } = "This item has been synthesized as it could no longer be found on the export source.";
	public static string DeletedComment { get; } = "This item has been synthesized as it could no longer be found on the export source.";

	public static class Blank
	{
		/// <summary>
		/// This is the placeholder name used where a record has no name, "&lt;BLANK&gt;".
		/// </summary>
		public static string Name { get; } = "<BLANK>";
	}
}
