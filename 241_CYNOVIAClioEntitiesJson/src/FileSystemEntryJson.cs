/*
 * Abstract generic base for JSON file-system entries, where TSelf is the concrete record type
 * passed on to JsonBase. Related parent folder, matter, contact, category and group are held as
 * IdReferenceJson values. Explicit interface implementations expose their ids as plain nullable
 * longs, so code written against those interfaces needs no knowledge of the reference types. A
 * separate static class holds the name length limit.
 */
using System.Collections.Immutable;
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Json;
public abstract record FileSystemEntryJson<TSelf>
	: JsonBase<long, TSelf>
	,IFileSystemEntry
	,IHasExternalPropertyValues
	where TSelf : JsonBase<long, TSelf>
{
	public required DocumentCreatorJson Creator { get; init; }
	public required FileSystemJsonType Type { get; init; }
	public required bool Locked { get; init; }
	public required string Name { get; init; }
	public DateTimeOffset? Deleted_At { get; init; }
	public DateTimeOffset? Received_At { get; init; }
	/// <summary>
	/// Required but nullable: an initializer must set it, yet null is allowed.
	/// </summary>
	public required IdReferenceJson<long, FolderJson>? Parent { get; init; }
	public required IdReferenceJson<long, MatterJson>? Matter { get; init; }
	public required IdReferenceJson<long, ContactJson>? Contact { get; init; }
	public required IdReferenceJson<long, DocumentCategoryJson>? Document_Category { get; init; }
	public required IdReferenceJson<long, GroupJson>? Group { get; init; }
	public ImmutableArray<ExternalPropertyJson>? External_Properties { get; init; }
	public ImmutableArray<AuthorJson>? Authors { get; init; }
	/// <summary>
	/// The deleted status comes from the IsDeleted() call on this entry, and "Locked" is added only
	/// when Locked is true.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name)
		.Postfix.AddFlag(Locked, "Locked")
		.Status.IsDeleted(this.IsDeleted())
	;
	/// <summary>
	/// The null-conditional operator turns a null reference into a null id instead of throwing.
	/// </summary>
	long? IMatter_Id.Matter_Id => Matter?.Id;
	long? IContact_Id.Contact_Id => Contact?.Id;
	long? IDocument_Category_Id.Document_Category_Id => Document_Category?.Id;
	long? ICreator_Id.Creator_Id => Creator?.Id;
	long? IParent_Id<long?>.Parent_Id => Parent?.Id;
}

public static class FileSystemEntryJsonValidator
{
	/// <summary>
	/// Expression-bodied, so each read returns 255.
	/// </summary>
	public static int Name_MaxLength => 255;
}
