namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// The named groups that an <see cref="AggregateValueNamedCaptureRegexParser"/> reads from each
/// match: the numbered value groups of a pattern, e.g. <c>(?&lt;Value1&gt;…)</c>.
/// </summary>
public static class KeyValueFields
{
	public static ImmutableArray<string> Values1 { get; } = ["Value1"];
	public static ImmutableArray<string> Values2 { get; } = ["Value2"];
	public static ImmutableArray<string> Values3 { get; } = ["Value3"];
	public static ImmutableArray<string> Values1_3 { get; } = ["Value1", "Value2", "Value3"];
}
