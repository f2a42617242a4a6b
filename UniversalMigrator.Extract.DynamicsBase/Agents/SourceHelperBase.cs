namespace UniversalMigrator.Extract.DynamicsBase.Agents;

/// <summary>
/// What a module gives its agents to fill a packet's source: the record as text and the link that
/// opens the record in the service. Each module supplies its own (CustomSourceHelper), with its own
/// serializer and link resolver.
/// </summary>
public abstract record SourceHelperBase
{
	/// <summary>
	/// The record as stored in the packet's source content.
	/// </summary>
	public abstract string Serialize<T>(T Input);

	/// <summary>
	/// The link to the record in the service's web page; null or empty where none can be built.
	/// </summary>
	public abstract string? GetViewUrl(object? Input);
}
