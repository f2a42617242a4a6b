namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// NAMESCODES
/// </summary>
internal class DocumentCategory2_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_DocumentCategory2_ColumnHeaders, Include_DocumentCategory2_Source>
{
}
