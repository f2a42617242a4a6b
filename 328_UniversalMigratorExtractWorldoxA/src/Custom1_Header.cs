/*
 * Specializes ColumnHeaderAgent with the picklist-1 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom1_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist1_ColumnHeaders, Include_CustomDefinition1_PicklistSource> { }
}
