/*
 * Pairs each of four document editions with the lowercase name used for it, and gives editions a
 * Name extension that looks the edition up in that table.
 */
using System.Collections.Immutable;

using UniversalMigrator.Data.Models;

namespace UniversalMigrator.Extract.Dorbevio.Agents;

internal static class DocumentEditions
{
	public static DocumentEdition Stacked   { get ; } = DocumentEdition.Stacked ;
	public static DocumentEdition Original  { get ; } = DocumentEdition.Original ;
	public static DocumentEdition Annotated { get ; } = DocumentEdition.Annotated ;
	public static DocumentEdition Redacted  { get ; } = DocumentEdition.Redacted ;

	/// <summary>
	/// The stacked edition is named "dorbevio" rather than "stacked".
	/// </summary>
	public static string Stacked_Name   { get ; } = "dorbevio" ;
	public static string Original_Name  { get ; } = "original" ;
	public static string Annotated_Name { get ; } = "annotated" ;
	public static string Redacted_Name  { get ; } = "redacted" ;

	/// <summary>
	/// Built from the edition and name properties above, which must stay declared before this one,
	/// because static initializers run in text order and a later property would still be unset
	/// here.
	/// </summary>
	public static ImmutableDictionary<DocumentEdition, string> All_Names { get ; } =
		new (DocumentEdition Edition, string Name )[]
		{
			(
				Stacked , Stacked_Name
			) ,
			(
				Original , Original_Name
			) ,
			(
				Annotated , Annotated_Name
			) ,
			(
				Redacted , Redacted_Name
			) ,
		}.ToImmutableDictionary() ;

	/// <summary>
	/// When the lookup yields null, the result is an empty string, so callers never get null.
	/// </summary>
	public static string Name( this DocumentEdition This ) =>
		All_Names.TryGetValue( This ) ?? string.Empty ;
}
