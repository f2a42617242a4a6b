namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// QKCLIENT
/// </summary>
internal class Matter_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_Matter_ColumnHeaders, Include_Matter_Source>
{
}
