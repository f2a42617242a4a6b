/*
 * Holds one custom field definition read from Calendly JSON. Its debugger display keeps whatever
 * the base builder shows and appends the field's Name.
 */
namespace UniversalMigrator.Connectivity.Calendly;

public record CustomFieldDefinitionJson : JsonBase<long>
{
	public string Name { get; init; }
	public string Format { get; init; }
	public bool Enabled { get; init; }
	public bool Required { get; init; }
	public long Position { get; init; }
	public object Answer_Choices { get; init; }
	public bool Include_Other { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
