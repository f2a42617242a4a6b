/*
 * Indexes the KeyField rows from KeyFieldCache by a composite key of RecordType and ClientCode, so
 * a lookup must supply both parts.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class KeyFieldCache_ByRecordType_ByClientCode : AsyncLookup<(RecordType RecordType, string ClientCode), KeyField, KeyField>.FromQuery<KeyFieldCache>
{
    protected override (RecordType RecordType, string ClientCode) GetId(KeyField Input) => (Input.RecordType, Input.ClientCode);
}
