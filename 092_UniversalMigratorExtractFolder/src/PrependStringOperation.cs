namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a string operation that prepends input values to existing strings.
/// </summary>
public record PrependStringOperation : StringOperation
{
	/// <inheritdoc/>
	public override string ModifyValue(string OldValue, string InputValue) => InputValue + OldValue;
}
