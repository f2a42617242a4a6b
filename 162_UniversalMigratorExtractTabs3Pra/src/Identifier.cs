namespace UniversalMigrator.Disassemble.Chunks;

/// <summary>
/// A new identifier, unique each time one is created; its text is that of a new GUID.
/// </summary>
internal readonly record struct Identifier(Guid Value)
{
	public static Identifier Create() => new(Guid.NewGuid());

	public override string ToString() => Value.ToString("N");
}
