namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a string operation that appends input values to existing strings.
/// </summary>
public record AppendStringOperation : StringOperation
{
	/// <inheritdoc/>
	public override string ModifyValue(string OldValue, string InputValue) => OldValue + InputValue;
}
