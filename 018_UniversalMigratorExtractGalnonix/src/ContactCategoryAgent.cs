/*
 * Turns each role record from the cached role query into one contact category packet, but only
 * while the contact category include option is enabled. The base agent reads records through
 * GetItemsAsync and passes each one to ConvertItemAsync. That method fills the packet's original
 * fields and keeps the serialized record as its source content.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class ContactCategoryAgent : Agent<RoleJson, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required RoleApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        RoleJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        string SourceId = GetRoleId(Input.Id);
        if (this.Include_ContactCategory.IsEnabled())
        {
            Frame<ContactCategoryPacket> Master = new();
            Master.Original.Status = GetPacketStatus(Input.Status);
            Master.Original.Id = SourceId;
            // A missing name or description becomes an empty string, so these packet fields are
            // never null.
            Master.Original.Subject = Input.Name ?? "";
            Master.Original.Description = Input.Description ?? "";
            Master.Source.Content = Serialize(Input);
            yield return Master.Create();
        }
    }
    protected override IAsyncEnumerable<RoleJson> GetItemsAsync
        (
        CancellationToken Token
        )
        =>
        Cache;
}
