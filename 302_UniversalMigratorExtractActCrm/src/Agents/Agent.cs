/*
 * Base for extraction agents that stream TData rows from the legacy database and shape them for
 * export, supplying plain-text conversion for RTF and HTML fields and aggregate ids for companies,
 * persons and contacts.
 */
using RtfPipe;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    protected static string ContactIdStatus { get; } = a.al.rp();
    /// <summary>
    /// Required and init-only, so it must be given in the object initializer; GetItemsAsync reads
    /// all items from it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

    protected static string RtfToText(string Input) => RtfConvert.ToText(Input);
	protected static string HtmlToText(string Input) => HtmlAgilityPack.Convert.FromHtmlToTxt(Input);

	protected static string GetId(Guid? Value) => $"{Value}";

	protected static string GetCompanyId(Guid? CompanyId) => CompanyId is { } Id ? Frame.AggregateId(new[] { a.al.nq(), $"{Id}" }) : a.al.ro();
	protected static string GetPersonId(Guid? PersonId) => PersonId is { } Id ? Frame.AggregateId(new[] { a.al.pu(), $"{Id}" }) : a.al.ro();

	/// <summary>
	/// The company id is placed before the person id, and blank entries are filtered out before
	/// Coalesce is applied.
	/// </summary>
	protected static string GetContactId(Guid? CompanyGuid, Guid? PersonGuid) => new[] { GetCompanyId(CompanyGuid), GetPersonId(PersonGuid) }.WhereIsNotBlank().Coalesce();
}
