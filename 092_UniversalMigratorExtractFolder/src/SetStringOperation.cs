namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a string operation that just replaces the old values with the input values.
/// </summary>
public record SetStringOperation : StringOperation
{
	/// <inheritdoc/>
	public override string ModifyValue(string OldValue, string InputValue) => InputValue ?? "";
}
