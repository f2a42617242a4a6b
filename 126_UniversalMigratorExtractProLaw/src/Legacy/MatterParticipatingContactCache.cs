/*
 * Holds contacts taking part in matters by id, plus a lookup that groups them by the matter id
 * each one carries, read by enumerating that cache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class MatterParticipatingContactCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingContact>
{
}

internal class MatterParticipatingContacts_ByMatterId
        : AsyncLookup<string, MatterParticipatingContact>
{
    public required MatterParticipatingContactCache Cache { protected get; init; }

    protected override string GetId(MatterParticipatingContact Input) => Input.MatterId;

    protected override IAsyncEnumerable<MatterParticipatingContact> GetValuesAsync() => Cache;
}
