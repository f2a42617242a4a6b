/*
 * Specializes ColumnHeaderAgent with the picklist-3 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom3_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist3_ColumnHeaders, Include_CustomDefinition3_PicklistSource> { }
}
