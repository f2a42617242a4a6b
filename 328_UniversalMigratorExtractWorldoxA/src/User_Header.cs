namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// NAMESCODES
/// </summary>
internal class User_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_User_ColumnHeaders, Include_User_Source>
{
}
