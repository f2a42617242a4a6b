using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Box.Agents;

/// <summary>
/// The ids the Box records are stored under. Box ids are unique per kind, so users, groups and
/// memberships keep theirs; files and folders are keyed by the root walk that found them (a file
/// reached through two chosen roots is stored once for each), and template parts by the item kind
/// (file or folder) they are emitted for. A blank Box id gives a blank id.
/// </summary>
internal static class AgentExtensions
{
	public static string GetUserId(this string? Id) => Id ?? string.Empty;

	public static string GetGroupId(this string? Id) => Id ?? string.Empty;

	public static string GetMembershipId(this string? Id) => Id ?? string.Empty;

	public static string GetDocumentFileId(this string? Id, string Id_Tag) => Frame.PrefixId(Id_Tag, Id ?? string.Empty);

	public static string GetDocumentFolderId(this string? Id, string Id_Tag) => Frame.PrefixId(Id_Tag, Id ?? string.Empty);

	public static string GetDocumentFileVersionId(this string? Id, string Id_Tag) => Frame.PrefixId(Id_Tag, Id ?? string.Empty);

	public static string GetMetadataTemplateId(string ItemType, string? Id) => Frame.PrefixId(ItemType, Id ?? string.Empty);

	public static string GetMetadataTemplateFieldId(string ItemType, string? Id) => Frame.PrefixId(ItemType, Id ?? string.Empty);

	public static string GetMetadataTemplatePresetId(string ItemType, string? Id) => Frame.PrefixId(ItemType, Id ?? string.Empty);

	/// <summary>
	/// A taxonomy is named by its namespace and id together.
	/// </summary>
	public static string GetCustomObjectDefinitionId(string? Namespace, string? TaxonomyId) => Frame.PrefixId(Namespace ?? string.Empty, TaxonomyId ?? string.Empty);

	/// <summary>
	/// Stamps when and by which Box user the item was made and last changed.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, DateTimeOffset? CreatedAt, UserMini? CreatedBy, DateTimeOffset? UpdatedAt, UserMini? UpdatedBy)
		where T : Packet, new()
	{
		This.Original.Created.At = CreatedAt;
		This.Original.Created.By = PolymorphicIds.FromUser((CreatedBy?.Id).GetUserId());
		This.Original.Updated.At = UpdatedAt;
		This.Original.Updated.By = PolymorphicIds.FromUser((UpdatedBy?.Id).GetUserId());
		return This;
	}
}
