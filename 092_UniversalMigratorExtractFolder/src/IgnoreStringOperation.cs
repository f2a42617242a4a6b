namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a string operation that ignores input values and returns the old value.
/// </summary>
public record IgnoreStringOperation : StringOperation
{
	/// <inheritdoc/>
	public override string ModifyValue(string OldValue, string InputValue) => OldValue ?? "";
}
