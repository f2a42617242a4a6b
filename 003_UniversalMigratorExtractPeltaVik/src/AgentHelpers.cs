/*
 * Static helpers that read columns from a DynamicCsv row and turn them into an author name,
 * composite ids, environment id lists and an active flag.
 */
using System;
using System.Collections.Immutable;
using CsvHelper;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik;

internal static class AgentHelpers
{
	/// <summary>
	/// The typist value is listed before the author value, and blank entries are dropped before
	/// Coalesce picks from them.
	/// </summary>
	public static string CreatedBy(DynamicCsv Input, string TypistColumn, string AuthorColumn) =>
		new[] { Input.TryGetValue(TypistColumn), Input.TryGetValue(AuthorColumn) }.WhereIsNotBlank().Coalesce();

	public static string DocumentCategoryId(DynamicCsv Input, string Id1Column, string Id2Column) =>
		Frame.AggregateId([Input.TryGetValue(Id1Column), Input.TryGetValue(Id2Column)]);

	public static string GetDocumentCategoryId(string Category1Id, string Category2Id) =>
		Frame.AggregateId([Category1Id, Category2Id]);

	/// <summary>
	/// The doc id is upper-cased invariantly, so "ab12" and "AB12" under the same client and matter
	/// give the same id.
	/// </summary>
	public static string Document_Id(DynamicCsv Input, string ClientIdColumn, string MatterIdColumn, string DocIdColumn) =>
		Frame.AggregateId([Input.TryGetValue(ClientIdColumn), Input.TryGetValue(MatterIdColumn), Input.TryGetValue(DocIdColumn).ToUpperInvariant()]);

	public static string Version_Id(DynamicCsv Input, string ClientIdColumn, string MatterIdColumn, string DocIdColumn, string VersionColumn) =>
		Frame.AggregateId([Input.TryGetValue(ClientIdColumn), Input.TryGetValue(MatterIdColumn), Input.TryGetValue(DocIdColumn).ToUpperInvariant()]);

	/// <summary>
	/// Square brackets are removed first, then the text is split on the U+2028 line separator with
	/// empty entries kept.
	/// </summary>
	public static ImmutableArray<string> GetEnvIds(DynamicCsv Input, HeaderReference Column) =>
		Input.TryGetValue(Column).Replace("[", string.Empty, StringComparison.InvariantCultureIgnoreCase).Replace("]", string.Empty, StringComparison.InvariantCultureIgnoreCase).Split("\u2028", StringSplitOptions.None).ToImmutableArray();

	/// <summary>
	/// True only when the disabled column reads exactly "false"; "False", "true" or blank all give
	/// false.
	/// </summary>
	public static bool GetUserIsActive(DynamicCsv Input, HeaderReference DisabledColumn) =>
		Input.TryGetValue(DisabledColumn).AsText().Equals("false") ? true : false;
}
