/*
 * Maps the three document versions to lowercase tags and holds the two subfolder names; unlike the
 * editions, there is no stacked entry, and the Tag extension looks a version up in All_Tags.
 */
using System.Collections.Immutable;

using UniversalMigrator.Data.Models;

namespace UniversalMigrator.Extract.Dorbevio.Agents;

internal static class DocumentVersions
{
	public static DocumentVersion Original  { get ; } = DocumentVersion.Original ;
	public static DocumentVersion Annotated { get ; } = DocumentVersion.Annotated ;
	public static DocumentVersion Redacted  { get ; } = DocumentVersion.Redacted ;

	public static string Original_Tag { get ; } = "original" ;

	public static string Annotated_Tag { get ; } = "annotated" ;

	public static string Redacted_Tag { get ; } = "redacted" ;

	/// <summary>
	/// The folders under the content cache that hold the generated documents: complete ones, and
	/// those that lack a page.
	/// </summary>
	public static string Synthesized_SubFolder { get ; } = "synthesized" ;

	public static string Incomplete_SubFolder { get ; } = "incomplete" ;

	/// <summary>
	/// Reads the version and tag properties above, which must stay declared before this one,
	/// because static initializers run in text order.
	/// </summary>
	public static ImmutableDictionary<DocumentVersion, string> All_Tags { get ; } =
		new (DocumentVersion DocumentVersion, string Tag )[]
		{
			(
				Original , Original_Tag
			) ,
			(
				Annotated , Annotated_Tag
			) ,
			(
				Redacted , Redacted_Tag
			) ,
		}.ToImmutableDictionary() ;

	/// <summary>
	/// When the lookup yields null, the result is an empty string rather than null.
	/// </summary>
	public static string Tag( this DocumentVersion This ) =>
		All_Tags.TryGetValue( This ) ?? string.Empty ;
}
