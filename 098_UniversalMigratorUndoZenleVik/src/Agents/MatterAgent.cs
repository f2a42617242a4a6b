using System;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class MatterAgent : Agent<MatterPacket, Include_Matter>
{
    //Must close with No Reason before it can be deleted, so we attempt to close the matter first,
    //regrdless of the current status of the matter.
    protected override async Task<object> DeleteItemAsync(Frame<MatterPacket> Input,
        ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        // Any failure here is swallowed, for example when the matter is already closed, so the
        // delete below is still attempted.
        try { await ApiClient.Matter.UpdateAsync(Input.Result.Id, new MatterCommand { Status = MatterJsonStatus.Closed }).ConfigureAwait(false); }
        catch (Exception ex) { ex.Ignore(); }

        return await base.DeleteItemAsync(Input, Context, ApiClient).ConfigureAwait(false);
    }
}
