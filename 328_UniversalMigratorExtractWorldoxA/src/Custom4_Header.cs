/*
 * Specializes ColumnHeaderAgent with the picklist-4 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom4_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist4_ColumnHeaders, Include_CustomDefinition4_PicklistSource> { }
}
