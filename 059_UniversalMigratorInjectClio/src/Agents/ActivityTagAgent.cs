/*
 * Resolves one activity packet into Clio tag ids by searching three preloaded caches. The packet's
 * Subject is compared with the names of activity descriptions, expense categories and UTBMS codes.
 * Its ReferenceCode is compared with UTBMS code values. All matches are merged into an
 * ActivityTagResult, and the item fails if nothing matched.
 */
namespace UniversalMigrator.Inject.Clio.Agents;
#nullable enable

using CYNOVIA.Clio.Entities.Json;
using Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;

/// <summary>
/// Agent for injecting activity tags
/// </summary>
internal class ActivityTagAgent : Agent<ActivityTagPacket, ActivityTagResult, Include_ActivityTag>
{
    public required ActivityDescriptionApiCache AllActivityDescriptions { protected get; init; }

    public required ExpenseCategoryApiCache AllExpenseCategories { protected get; init; }

    public required UtbmsCodeApiCache AllUtbmsCodes { protected get; init; }

    protected override async Task<ActivityTagResult> InjectItemAsync(Frame<ActivityTagPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        var oResult = new ActivityTagResult();

        var oActivities = new List<ActivityDescriptionJson>();
        var oCategories = new List<ExpenseCategoryJson>();
        var oCodes = new List<UtbmsCodeJson>();

        if (Input.Final.Subject.IsNotBlank())
        {
            var oActivityMatches = AllActivityDescriptions.Values
                .Where(x => x.Name.AsText().Equals(Input.Final.Subject))
                .ToList();

            oActivities.Add(oActivityMatches);
        }

        if (Input.Final.Subject.IsNotBlank())
        {
            var oExpenseCategoryMatches = AllExpenseCategories.Values
                .Where(x => x.Name.AsText().Equals(Input.Final.Subject))
                .ToList();

            oCategories.Add(oExpenseCategoryMatches);
        }

        // Matches by reference code and matches by name both go into one list. A UTBMS code found
        // both ways is reduced to a single id by the deduplication in ActivityTagResult.AddItem.
        if (Input.Final.ReferenceCode.IsNotBlank())
        {
            var oUtbmsMatches = AllUtbmsCodes.Values
                .Where(x => x.Code.AsText().Equals(Input.Final.ReferenceCode))
                .ToList();

            oCodes.Add(oUtbmsMatches);
        }

        if (Input.Final.Subject.IsNotBlank())
        {
            var oUtbmsMatches = AllUtbmsCodes.Values
                .Where(x => x.Name.AsText().Equals(Input.Final.Subject))
                .ToList();

            oCodes.Add(oUtbmsMatches);
        }

        // Each AddItem returns a new record, so the calls are chained and the final copy is
        // assigned back to oResult.
        oResult = oResult
            .AddItem(oActivities)
            .AddItem(oCategories)
            .AddItem(oCodes);

        // An item with no matching tag of any kind raises an error instead of returning an empty
        // result. A packet with both Subject and ReferenceCode blank always ends up here.
        if (!oResult.HasAny())
        {
            var oActivityTypeName = typeof(ActivityDescriptionJson).GetFriendlyName();
            var oExpenseTypeName = typeof(ExpenseCategoryJson).GetFriendlyName();
            var oUtbmsTypeName = typeof(UtbmsCodeJson).GetFriendlyName();

            throw new InvalidOperationException($"Unable to find a corresponding {oActivityTypeName}, {oExpenseTypeName}, or {oUtbmsTypeName} based on the provided input data.");
        }

        return oResult;
    }
}
