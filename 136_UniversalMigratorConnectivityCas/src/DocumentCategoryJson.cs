/*
 * Defines the document category record and the query endpoint for it, keyed by string id.
 * Attributes hold a name, two flags and nullable timestamps. Relationships point to the items that
 * created and last modified the category.
 */
namespace UniversalMigrator.Connectivity.CasePeer
{
	public class DocumentCategoryEndpoint : QueryEndpoint<DocumentCategoryJson, string>
	{
	}
	public record DocumentCategoryJson : JsonBase<string, DocumentCategoryJsonAttributes, DocumentCategoryJsonRelationships>
	{
	}
	public record DocumentCategoryJsonAttributes : System.Text.Json.JsonRecord, ICreated, IModified
	{
		public string Name { get; init; }
		
		/// <summary>
		/// These flags are plain bools, so they stay false when never set.
		/// </summary>
		public bool HideFromView { get; init; }
		
		public bool Is_Default { get; init; }
		
		public System.Nullable<System.DateTimeOffset> Created { get; init; }
		
		public System.Nullable<System.DateTimeOffset> Modified { get; init; }
		
		/// <summary>
		/// Adds Name after the base entries in the debugger display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
	public record DocumentCategoryJsonRelationships : System.Text.Json.JsonRecord
	{
		public ItemIdReferenceJson<string> Created_By { get; init; }
		
		public ItemIdReferenceJson<string> Modified_By { get; init; }
	}
}
