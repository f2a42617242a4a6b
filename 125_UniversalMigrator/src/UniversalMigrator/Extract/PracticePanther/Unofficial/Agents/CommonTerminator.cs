namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// The value that stands for a missing id or text: as a string it is empty, so an id that falls back
/// to it is no id and a text that falls back to it is blank.
/// </summary>
internal sealed class CommonTerminator
{
	public static implicit operator string(CommonTerminator Value) => string.Empty;
}
