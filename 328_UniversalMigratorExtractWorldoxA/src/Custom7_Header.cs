namespace UniversalMigrator.Extract.Worldox.Agents;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// tbl_customdefinitionpicklist7
/// </summary>
internal class Custom7_Header : UniversalMigrator.Extract.Csv.Agents.ColumnHeaderAgent<Return_CustomDefinitionPicklist7_ColumnHeaders, Include_CustomDefinition7_PicklistSource>
{
}
