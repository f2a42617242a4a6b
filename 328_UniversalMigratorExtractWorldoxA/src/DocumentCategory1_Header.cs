namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// NAMESCODES
/// </summary>
internal class DocumentCategory1_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_DocumentCategory1_ColumnHeaders, Include_DocumentCategory1_Source>
{
}
