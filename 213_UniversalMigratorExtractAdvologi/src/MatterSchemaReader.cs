/*
 * Reads the matter schema's custom fields, filing them under the matter packet table, with each
 * matter's parent id taken from its coalesced Id.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class MatterSchemaReader : SchemaReader<MatterJson>
{
    protected override string GetParentType(SchemaJson Input) { return MigrationDbContextTables.MatterPacket; }
    protected override string GetParentId(MatterJson Input) { return Input.Id.Coalesce(); }
}
