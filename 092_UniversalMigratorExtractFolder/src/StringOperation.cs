namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an instruction that defines how modified values should be generated.
/// </summary>
public abstract record StringOperation : DisplayRecord
{
	/// <summary>
	/// Generates a modified value given the old value and an input value.
	/// </summary>
	public abstract string ModifyValue(string OldValue, string InputValue);
}
