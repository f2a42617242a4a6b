/*
 * Finds or creates the practice area for a packet, or updates the one already recorded for it.
 * Each call reads the full practice-area list from the API. It matches by subject first, then by
 * reference code plus subject, and inserts only when neither matches.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class PracticeAreaAgent
    : Agent<PracticeAreaPacket, Include_PracticeArea, JsonBase>
{
    #region Properties

    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    #endregion

    #region Methods

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
    protected override async Task<JsonBase?> InjectItemAsync(Frame<PracticeAreaPacket> Input,
        ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        JsonBase? ret = null;
        var Request=new PracticeAreaCommand(){Name=Input.Final.Subject_Computed()}.WithMeta(Input.Final, this.UserResults);

        var items = await AgentContext.ApiClient.PracticeArea.GetQuery().ToListAsync();
        // A blank result id means no practice area is recorded for this packet yet; an existing
        // item matched by name is returned as it is, without sending Request.
        if (Input.Result.Id.IsBlank())
        {
            ret ??= items.Where(x => x.Attributes?.Name.AsText().Equals(Input.Final.Subject) == true).FirstOrDefault();
            ret ??= items.Where(x => x.Attributes?.Name.AsText().Equals(Input.Final.ReferenceCodeAndSubject_Computed) ==true).FirstOrDefault();
            ret ??= await AgentContext.ApiClient.PracticeArea.InsertItemAsync(Request);
        }
        else
        {           
            ret = await AgentContext.ApiClient.PracticeArea.UpdateItemAsync(Input.Result.Id, Request);
        }

        return ret;
    }

    #endregion
}
