namespace UniversalMigrator.Storage;

public partial class Frame<TFields>
{
	/// <summary>
	/// A new frame over an empty packet, for the caller to fill.
	/// </summary>
	public static Frame<TFields> DefaultValue() => new();
}
