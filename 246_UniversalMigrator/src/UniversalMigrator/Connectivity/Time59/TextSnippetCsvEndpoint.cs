/*
 * Binds the generic CSV endpoint to Legacy.TextSnippet records, adding nothing else.
 */
namespace UniversalMigrator.Connectivity.Time59;

public class TextSnippetCsvEndpoint : CsvEndpoint<Legacy.TextSnippet> { }
