/*
 * Describes one client custom column mapping read from JSON, taking its Id from the
 * ClientCustomColumnMapperId property.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public record ClientCustomFieldDefinitionJson:JsonRecord<Int64>
{
	[JsonPropertyName("ClientCustomColumnMapperId")]
	public override Int64 Id { get; init; }
	
	public String? OriginalColumnName { get; init; }
	
	public String? DisplayName { get; init; }
	
	public Boolean Enable { get; init; }

	/// <summary>
	/// Debugger display shows the original column name, then the display name, then the enabled
	/// status.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
	.Data .Add(OriginalColumnName)
	.Postfix.Add(DisplayName)
	.Status.IsEnabled(Enable);
}
