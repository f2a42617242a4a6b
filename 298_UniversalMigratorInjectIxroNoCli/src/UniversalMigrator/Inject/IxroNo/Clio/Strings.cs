// The text of this table is not in this repository: only the members that the part's files use,
// each giving its own name.
namespace UniversalMigrator.Inject.IxroNo.Clio;

internal partial class Strings
{
	public const string Migration_Packet_DocumentCategoryIdSeparator = nameof(Migration_Packet_DocumentCategoryIdSeparator);

	public const string Base_OptionsAgent_Tostring_IdentityStartToken = nameof(Base_OptionsAgent_Tostring_IdentityStartToken);

	public const string Base_OptionsAgent_Tostring_IdentityEndToken = nameof(Base_OptionsAgent_Tostring_IdentityEndToken);

	public const string Base_OptionsAgent_Tostring_PrintMembersEnd = nameof(Base_OptionsAgent_Tostring_PrintMembersEnd);

	public const string Migration_Enumerator_ImportEnumerableOptions_Tostring_PrintMembersEnd = nameof(Migration_Enumerator_ImportEnumerableOptions_Tostring_PrintMembersEnd);
}
