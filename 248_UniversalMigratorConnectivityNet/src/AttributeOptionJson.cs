/*
 * Models an attribute option read from JSON and turns parent-shaped and child-shaped option
 * records into that single shape. Children keep their parent's key and get empty defaulting, while
 * parents get a null parent. The debugger display shows the key, the description, the hold flag as
 * status and the defaulting as a postfix.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record AttributeOptionJson : DisplayRecord, IHasId<string>
{
	[JsonPropertyName("parent")]      public string?           Parent      { get; init; }
	[JsonPropertyName("key")]         public string            Key         { get; init; } = string.Empty;
	[JsonPropertyName("description")] public string            Description { get; init; } = string.Empty;
	[JsonPropertyName("defaulting")]  public string            Defaulting  { get; init; } = string.Empty;
	[JsonPropertyName("hold")]        public bool              Hold        { get; init; }
	[JsonPropertyName("type")]        public string?           Type        { get; init; }
	[JsonPropertyName("closed")]      public DateTimeOffset?   Closed      { get; init; }

	/// <summary>
	/// Only the explicit interface exposes the id, and it returns Key, so anything resolving
	/// options by id matches on Key.
	/// </summary>
	string IHasId<string>.Id => Key;

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// Hold is passed to IsNotEnabled, so a held option appears in the status slot as not
		// enabled.
		return base.GetDebuggerDisplayBuilder( Builder )
				   .Id.Add( Key )
				   .Data.Add( Description )
				   .Status.IsNotEnabled( Hold )
				   .Postfix.Add( Defaulting );
	}
}

public static class AttributeOptionJsonExtensions
{
	/// <summary>
	/// The parent key that top-level options are grouped under: their null parent, coalesced to
	/// the empty text.
	/// </summary>
	public const string NullString = "";

	/// <summary>
	/// PKey becomes Parent. Defaulting is always empty for a converted child option.
	/// </summary>
	public static AttributeOptionJson ToAttributeOptionJson( this ChildAttributeOptionJson This ) =>
		new AttributeOptionJson
		{
			Parent = This.PKey,
			Key = This.CKey.Coalesce(),
			Description = This.CDescription.Coalesce(),
			Hold = This.CHold,
			Defaulting = string.Empty
		};

	/// <summary>
	/// Parent is set to null to mark a top-level option, and the other fields are copied across as
	/// they are.
	/// </summary>
	public static AttributeOptionJson ToAttributeOptionJson( this ParentAttributeOptionJson This ) =>
		new AttributeOptionJson
		{
			Parent = null,
			Key = This.Key,
			Description = This.Description,
			Hold = This.Hold,
			Defaulting = This.Defaulting
		};

}
