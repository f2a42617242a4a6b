namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Ready-made parsers; callers copy them with <c>with</c> to set their own pattern.
/// </summary>
public static class Parsers
{
	/// <summary>
	/// Reads the group named "Value" of each match, e.g. <c>(?&lt;Value&gt;[0-9]+)</c>; it has no
	/// pattern of its own.
	/// </summary>
	public static AggregateValueNamedCaptureRegexParser ValueNamedCapture { get; } = new()
	{
		ValueFields = [RegexValuesParserContext.GroupName],
	};
}
