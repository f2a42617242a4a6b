namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// A reference to a user by its id; the records that carry more of it derive from this one.
/// </summary>
public record UserRefJson : JsonRecord<long>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
}
