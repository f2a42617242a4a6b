/*
 * Base for extraction agents that stream one legacy record type from LegacyDb, with helpers that
 * turn an office reference into a prefixed office id string. The reference can be a numeric id or
 * a subject string looked up in an office cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Cache;
using OfficeCache = UniversalMigrator.Extract.EltaRa.Legacy.OfficeCache_BySubject;

namespace UniversalMigrator.Extract.EltaRa.Agents;

abstract class Agent <TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions: class
{
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
    public required LegacyDatabase LegacyDb { protected get; init; }

    protected override IAsyncEnumerable <TData> GetItemsAsync (CancellationToken Token)
    {
        return LegacyDb . ListAsync <TData> (Token);
    }


    protected static String GetOfficeId (Int64? Id)
    {
        return Source__OfficeId . PrefixId (Id);
    }

    protected static String GetOfficeId (OfficeCache Cache, String Subject)
    {
        Int64? OfficeId = default;
        
        // Only the first office listed under the subject is used; with no match, OfficeId stays
        // null and that null is passed on to PrefixId.
        if(Cache . ByIds [Subject] . FirstOrDefault () is { } Office)
            OfficeId = Office . Id;
                    
        return GetOfficeId (OfficeId);
    }
}
