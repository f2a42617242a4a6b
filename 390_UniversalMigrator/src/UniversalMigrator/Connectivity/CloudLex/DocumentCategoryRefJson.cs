namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// A reference to a document category by its id; the records that carry more of it derive from this one.
/// </summary>
public record DocumentCategoryRefJson : JsonRecord<long>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
}
