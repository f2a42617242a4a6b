/*
 * Base for this extractor's agents. Items of each data type are read straight from the legacy
 * database. Static helpers turn legacy numeric ids into target ids by giving each entity kind its
 * own prefix through Frame.PrefixId.
 */
namespace UniversalMigrator.Extract.LandeTro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Streams every row of TData that LegacyDb lists for that type, with no filtering here.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
		this.LegacyDb.ListAsync<TData>(Token);

	protected static string GetOfficeId(long? Id) =>
		Frame.PrefixId("OFF__", Id);

	protected static string GetUserId(long? Id) =>
		Frame.PrefixId("USR__", Id);

	protected static string GetClientId(long? Id) =>
		Frame.PrefixId("CLI__", Id);

	protected static string GetMatterId(long? Id) =>
		Frame.PrefixId("MAT__", Id);

	protected static string GetAddressId(long? Id) =>
		Frame.PrefixId("ADR__", Id);

	protected static string GetDocumentCategoryId(long? Id) =>
		Frame.PrefixId("DCC__", Id);

	/// <summary>
	/// Document file and version ids are built from a reference code instead of an entry id, so
	/// both share the same prefixing path with a different source value.
	/// </summary>
	protected static string GetDocumentFileId(long? ReferenceCode) =>
		Frame.PrefixId("DOC__", ReferenceCode);

	protected static string GetDocumentFileVersionId(long? ReferenceCode) =>
		Frame.PrefixId("VER__", ReferenceCode);
}
