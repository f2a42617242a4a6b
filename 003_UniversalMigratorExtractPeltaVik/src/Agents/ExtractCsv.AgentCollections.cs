/*
 * Turns the document-file attribute and version CSV files into typed, indexed records. Each
 * dynamic cache reads raw rows from a file whose location comes from a full-path include. Each
 * parsed cache gets a parser from its optional configuration and applies it to the values of its
 * Cache member, which has the dynamic cache type given as its second type argument. The lookup
 * classes then key the parsed version or attribute records by one string field each.
 */
using UniversalMigrator.Agents;
using Framework;
using System.Collections.Generic;
using CsvHelper;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

internal class DocumentFileAttributeCsvCache
    : Extract.Csv.Agents.ParsedCsvValuesCache
    <DocumentFileAttributeCsv, DocumentFileAttributeDynamicCsvCache>
{
    /// <summary>
    /// Because the configuration may be absent, TryGetValue()?.GetParser() yields a null parser in
    /// that case, and that null is passed on to GetRecordsAsync unchanged.
    /// </summary>
    public required Include_Value
        <DocumentFileAttributeCsvConfiguration> Config { protected get; init; }

    protected override IAsyncEnumerable
        <DocumentFileAttributeCsv> GetValuesAsync
        () => GetRecordsAsync(Config.TryGetValue()?.GetParser(), Cache.Values);
}

/// <summary>
/// Keys each attribute record by its Nev field.
/// </summary>
internal class DocumentFileAttributeCsvCache_ByEnvId
    : AsyncLookup<string, DocumentFileAttributeCsv,
        DocumentFileAttributeCsv>.FromQuery<DocumentFileAttributeCsvCache>
{
    protected override string GetId(DocumentFileAttributeCsv Input) =>
        Input.Nev;
}

internal class DocumentFileAttributeDynamicCsvCache
    : Extract.Csv.Agents.DynamicCsvValuesCache
{
    /// <summary>
    /// The path parts are combined with JoinPath, and the result is the file the raw rows are read
    /// from.
    /// </summary>
    public required Include_DocumentFileAttributeCsv_FullPath FullPath
    { protected get; init; }

    protected override IAsyncEnumerable
        <DynamicCsv> GetValuesAsync
        () => GetRecordsAsync(FullPath.JoinPath());
}

internal class DocumentFileVersionCsvCache
    : Extract.Csv.Agents.ParsedCsvValuesCache
    <DocumentFileVersionCsv, DocumentFileVersionDynamicCsvCache>
{
    public required Include_Value
        <DocumentFileVersionCsvConfiguration> Config { protected get; init; }

    protected override IAsyncEnumerable
        <DocumentFileVersionCsv> GetValuesAsync
        () => GetRecordsAsync(Config.TryGetValue()?.GetParser(), Cache.Values);
}

/// <summary>
/// Keys version records by Nev, the same field the attribute lookup uses.
/// </summary>
internal class DocumentFileVersionCsvCache_ByNev
    : AsyncLookup<string, DocumentFileVersionCsv,
        DocumentFileVersionCsv>.FromQuery<DocumentFileVersionCsvCache>
{
    protected override string GetId(DocumentFileVersionCsv Input) =>
        Input.Nev;
}

/// <summary>
/// Keys version records by the contact id on their parent document.
/// </summary>
internal class DocumentFileVersionCsvCache_ByContactId
    : AsyncLookup<string, DocumentFileVersionCsv,
        DocumentFileVersionCsv>.FromQuery<DocumentFileVersionCsvCache>
{
    protected override string GetId(DocumentFileVersionCsv Input) =>
        Input.Document_ContactId;
}

/// <summary>
/// Keys version records by the matter id on their parent document.
/// </summary>
internal class DocumentFileVersionCsvCache_ByMatterId
    : AsyncLookup<string, DocumentFileVersionCsv,
        DocumentFileVersionCsv>.FromQuery<DocumentFileVersionCsvCache>
{
    protected override string GetId(DocumentFileVersionCsv Input) =>
        Input.Document_MatterId;
}

internal class DocumentFileVersionCsvCache_ByDocumentCategoryId
    : AsyncLookup<string, DocumentFileVersionCsv,
        DocumentFileVersionCsv>.FromQuery<DocumentFileVersionCsvCache>
{
    /// <summary>
    /// The key is derived from both category ids by AgentHelpers.GetDocumentCategoryId, so the two
    /// ids together pick one category.
    /// </summary>
    protected override string GetId(DocumentFileVersionCsv Input) =>
        AgentHelpers.GetDocumentCategoryId(Input.Document_Category1Id,
            Input.Document_Category2Id);
}

internal class DocumentFileVersionDynamicCsvCache
    : Extract.Csv.Agents.DynamicCsvValuesCache
{
    public required Include_DocumentFileVersionCsv_FullPath FullPath
    { protected get; init; }

    protected override IAsyncEnumerable
        <DynamicCsv> GetValuesAsync
        () => GetRecordsAsync(FullPath.JoinPath());
}
