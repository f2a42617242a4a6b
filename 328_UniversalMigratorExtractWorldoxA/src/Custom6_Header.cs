/*
 * Specializes ColumnHeaderAgent with the picklist-6 header and source types; adds no members.
 */
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class Custom6_Header : ColumnHeaderAgent<Return_CustomDefinitionPicklist6_ColumnHeaders, Include_CustomDefinition6_PicklistSource> { }
}
