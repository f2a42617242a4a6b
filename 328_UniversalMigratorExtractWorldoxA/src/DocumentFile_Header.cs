namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// QKDOCINDEX
/// </summary>
internal class DocumentFile_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_DocumentFile_ColumnHeaders, Include_DocumentFile_Source>
{
}
