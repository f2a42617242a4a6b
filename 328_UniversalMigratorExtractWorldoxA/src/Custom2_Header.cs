/*
 * Specializes ColumnHeaderAgent with the picklist-2 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom2_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist2_ColumnHeaders, Include_CustomDefinition2_PicklistSource> { }
}
