/*
 * Document name templates built from document tokens, where Frame.AggregateId merges several
 * tokens into one name, such as the name with the creation time or the row id. Each template is
 * passed through Join with MARK.L, except ReferenceCodeName, where only the name part is. Defaults
 * holds just the Name template, wrapped as an immutable array.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using StringTokenFormatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder;

public static class DocumentPathTemplates
{
	public static string Name { get; } = StringExtensions_Join.Join<string>([
		PathTemplates.FormatTokenName(TokenNames.DOC_NAME)
	], MARK.L);

	/// <summary>
	/// The reference code comes first and the name second, both within one aggregated value.
	/// </summary>
	public static string ReferenceCodeName { get; } = Frame.AggregateId([
		PathTemplates.FormatTokenName(TokenNames.DOC_REF),
		StringExtensions_Join.Join<string>([
			PathTemplates.FormatTokenName(TokenNames.DOC_NAME)
		], MARK.L)
	]);

	public static string NameCreatedAt { get; } = StringExtensions_Join.Join<string>([
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.DOC_NAME),
			PathTemplates.FormatTokenName(TokenNames.DOC_CREATED_AT)
		])
	], MARK.L);

	public static string NameCreatedAtRow { get; } = StringExtensions_Join.Join<string>([
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.DOC_NAME),
			PathTemplates.FormatTokenName(TokenNames.DOC_CREATED_AT),
			PathTemplates.FormatTokenName(TokenNames.DOC_Id)
		])
	], MARK.L);

	public static string NameRow { get; } = StringExtensions_Join.Join<string>([
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.DOC_NAME),
			PathTemplates.FormatTokenName(TokenNames.DOC_Id)
		])
	], MARK.L);

	public static ImmutableArray<string> Defaults { get; } = ImmutableCollectionsMarshal.AsImmutableArray<string>([
		Name
	]);
}
