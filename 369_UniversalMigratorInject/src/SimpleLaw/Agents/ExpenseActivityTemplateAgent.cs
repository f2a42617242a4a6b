/*
 * Injects expense activity templates as activity types under the fixed parent type
 * "MatterExpense". A frame with no result id is first matched by name against the existing
 * activity types and only inserted when no match is found. A frame that already has a result id is
 * updated in place.
 */
using System.Linq;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplatePacket, Include_ExpenseActivityTemplate, object>
{
    public required ActivityTypeApiQuery Values { protected get; init; }

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<object> InjectItemAsync(Frame<ExpenseActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? ret = null;
        string Name = Input.Final.Subject_Computed();
        // nameof gives the literal "MatterExpense". The same value is sent in the request and used
        // as the lookup filter, so both always agree.
        var ParentType = $"{nameof(MatterExpense)}";
        var Data = RequestJsons.AsDataReqest(new ActivityTypeRequestJson()
        {
            Name = Name, ReferenceCode = Input.Final.ReferenceCode, Remarks = Input.Final.Description_Computed(), ParentType = ParentType
        }.WithMeta(Input, UserResults));
        if (Input.Result.Id.IsBlank())
        {
            // All activity types under this parent are loaded, then filtered by exact,
            // case-sensitive name. For example, an existing "Travel" type is reused rather than
            // inserted again on a rerun.
            var s = await Values.Where(x => x.ParentType.AsText().Equals(ParentType)).ToListAsync();
            ret ??= s.Where(x => x.Name.AsText().Equals(Name)).FirstOrDefault();
            // This line runs only when no existing type matched, because ret is still null after
            // FirstOrDefault.
            ret ??= await ApiClient.ActivityType.InsertAsync(Data);
        }
        else ret ??= await ApiClient.ActivityType.UpdateAsync(Input.Result.Id, Data);
        return ret;
    }
}
