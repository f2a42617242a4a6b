/*
 * Base class for extraction agents. Each agent streams one legacy record type from the legacy
 * database. It also gets shared helpers that turn billing methods, activity template codes,
 * activity tag codes and office codes into storage values. GetItemsAsync passes the whole read to
 * LegacyDb for the agent's TData. The static helpers resolve codes through the given caches. When
 * no match exists, tags fall back to the raw code and templates fall back to an empty string.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Tabs3Billing;

internal abstract class Agent<TData, TOptions>
    : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Only subclasses can read this. Because it is `required` and init-only, whoever creates the
    /// agent must set it in the object initializer.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    protected static bool GetNonBillable(
        Extract.Tabs3Billing.Legacy.ActivityBillingMethod Input)
    {
        // Only the two NotBillable members give true. Every other billing method counts as
        // billable.
        return Input switch
        {
            Tabs3Billing.Legacy.ActivityBillingMethod.NotBillable_And_Printable => true,
            Tabs3Billing.Legacy.ActivityBillingMethod.NotBillable_And_NotPrintable => true,
            _ => false
        };
    }

    protected static string GetActivityTemplateIdFromCode(
        long? Input,
        Tabs3Billing.Caching.ActivityTemplateCache_ByCode Cache)
    {
        // Uses the first template cached for the code. If none is found, interpolating a null Id
        // gives an empty string rather than null.
        var activityTemplate = Cache
            .ByIds.TryGetValue(Input)
            .FirstOrDefault();
        return $"{activityTemplate?.Id}";
    }

    protected static IEnumerable<Storage.Frame<Storage.ActivityTagRelatedEntityPacket>> GetRelatedActivityTags(
        Extract.Tabs3Billing.Legacy.Activity_Abstract Input,
        string Id,
        string Type,
        Tabs3Billing.Caching.ActivityTagCache_ByReferenceCode ActivityTags)
    {
        // Puts the activity and phase tag codes into one sequence so both pass through the same
        // blank filtering and de-duplication.
        return GetRelatedActivityTags(
            [Input.Activity_ActivityTagCode,
             Input.Phase_ActivityTagCode],
            Id,
            Type,
            ActivityTags);
    }

    protected static IEnumerable<Storage.Frame<Storage.ActivityTagRelatedEntityPacket>> GetRelatedActivityTags(
        IEnumerable<string> ActivityTagCodes,
        string Id,
        string Type,
        Tabs3Billing.Caching.ActivityTagCache_ByReferenceCode ActivityTags)
    {
        // Blank codes are dropped and duplicates are removed. For example, if the activity and
        // phase codes are both "X", only one frame is yielded. Since this is an iterator, none of
        // it runs until the caller enumerates.
        var resolveds = ActivityTagCodes
            .WhereIsNotBlank()
            .Distinct()
            .ToList();

        foreach (var resolved in resolveds)
        {
            // Falls back to the raw code as the tag id when the cache has no tag for it.
            var id = resolved;

            var activityTag = ActivityTags
                .ByIds
                .TryGetValue(resolved)
                ?.FirstOrDefault();
            if (activityTag is not null)
                id = $"{activityTag.Id}";

            // The frame id combines the entity id, the entity type and the tag code. This gives
            // each pair of entity and tag code its own id, and RelatedTo links the frame back to
            // that entity.
            yield return new Storage.Frame<Storage.ActivityTagRelatedEntityPacket>
            {
                Original =
                {
                    Id = Storage.Frame.AggregateId(
                        Id, // related entity id
                        Type, // type
                        resolved), // activity tag code
                    ActivityTag =
                    {
                        Id = id
                    },
                    RelatedTo = Storage.PolymorphicIds.From(Id, Type)
                }
            }.Create();
        }
    }

    protected static string GetOfficeId(
        Tabs3Billing.Caching.OfficeCache_ByReferenceCode Cache,
        string ReferenceCode)
    {
        long? id = null;
        // If no office is cached for the code, id stays null and is handed to the prefixing
        // overload unchanged.
        var office = Cache.ByIds[ReferenceCode].FirstOrDefault();
        if (office is not null)
            id = office.Id;

        return GetOfficeId(id);
    }

    protected static string GetOfficeId(long? Id)
    {
        // Both overloads end here, so every office id gets the same Tabs3 Billing prefix.
        return Storage.Frame.PrefixId(Extract.Tabs3Billing.InternalConstants.OP_Tabs3Billing, Id);
    }
}
