/*
 * Reads the account schema's custom fields, filing them under the contact packet table, with each
 * account's parent id taken from its coalesced Id.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

public class AccountSchemaReader : SchemaReader<AccountJson>
{
    protected override string GetParentType(SchemaJson Input) { return MigrationDbContextTables.ContactPacket; }
    protected override string GetParentId(AccountJson Input) { return Input.Id.Coalesce(); }
}
