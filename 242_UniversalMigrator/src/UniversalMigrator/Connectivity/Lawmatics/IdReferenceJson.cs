namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Represents a minimal JSON:API reference object with only an ID as defined by the specification. 
	/// </summary>
	public record IdReferenceJson : JsonBase
	{
	}
	
	/// <summary>
	/// The type argument only tags which resource the id refers to; it adds no members.
	/// </summary>
	public record IdReferenceJson<TJson> : IdReferenceJson
	{
	}
}
