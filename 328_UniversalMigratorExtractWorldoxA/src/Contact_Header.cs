namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// NAMESASCODES
/// </summary>
internal class Contact_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_Contact_ColumnHeaders, Include_Contact_Source>
{
}
