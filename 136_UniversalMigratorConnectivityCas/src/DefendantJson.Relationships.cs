/*
 * Declares the defendant-related JSON records and the endpoints that query them. Each endpoint
 * adds no members and relies on QueryEndpoint, given its JSON record type and a string key. Each
 * JSON record joins its attribute record, plus a relationship record where one exists, through
 * JsonBase. Relationship properties are ItemIdReferenceJson<string> values that point to other
 * items by string id.
 */
namespace UniversalMigrator.Connectivity.CasePeer
{
	/// <summary>
	/// Links a defendant to its contact, defendant type and language, each by a string-id
	/// reference.
	/// </summary>
	public record DefendantJsonRelationships : System.Text.Json.JsonRecord
	{
		public ItemIdReferenceJson<string> Contact { get; init; }
		
		public ItemIdReferenceJson<string> Defendant_Type { get; init; }
		
		public ItemIdReferenceJson<string> Language { get; init; }
	}
	public class DefendantInsuranceEndpoint : QueryEndpoint<DefendantInsuranceJson, string>
	{
	}
	/// <summary>
	/// Takes both attributes and relationships, unlike DefendantTypeJson, which uses the
	/// two-argument JsonBase with attributes only.
	/// </summary>
	public record DefendantInsuranceJson : JsonBase<string, DefendantInsuranceJsonAttributes, DefendantInsuranceJsonRelationships>
	{
	}
	public record DefendantInsuranceJsonAttributes : System.Text.Json.JsonRecord, ICreated, IModified
	{
		public System.Nullable<System.DateTimeOffset> Created { get; init; }
		
		public System.Nullable<System.DateTimeOffset> Modified { get; init; }
		
		/// <summary>
		/// Passes the builder to base unchanged, so no field of this record appears in the debugger
		/// display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
	}
	public record DefendantInsuranceJsonRelationships : System.Text.Json.JsonRecord
	{
		/// <summary>
		/// The join lives here: one defendant and one insurance item, while the attributes hold
		/// only timestamps.
		/// </summary>
		public ItemIdReferenceJson<string> Defendant { get; init; }
		
		public ItemIdReferenceJson<string> Insurance { get; init; }
	}
	public class DefendantTypeEndpoint : QueryEndpoint<DefendantTypeJson, string>
	{
	}
	public record DefendantTypeJson : JsonBase<string, DefendantTypeJsonAttributes>
	{
	}
	public record DefendantTypeJsonAttributes : System.Text.Json.JsonRecord
	{
		public string Name { get; init; }
		
		public string Display_Name { get; init; }
		
		/// <summary>
		/// Shows Name, not Display_Name, after the base entries in the debugger display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
