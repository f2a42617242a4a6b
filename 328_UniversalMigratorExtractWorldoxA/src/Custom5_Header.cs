/*
 * Specializes ColumnHeaderAgent with the picklist-5 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom5_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist5_ColumnHeaders, Include_CustomDefinition5_PicklistSource> { }
}
