/*
 * Creates or updates matters from matter packets. The client contact and practice area ids are
 * translated into the results already stored for those packets. The packet status is turned into
 * an open or closed matter status. The API is called with insert when the frame has no result id
 * and with update otherwise, and the returned object becomes the agent's result.
 */
using System.Linq.Expressions;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class MatterAgent : Agent<MatterPacket, Include_Matter, object>
{
    public required Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreas { protected get; init; }

    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override async Task<object> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        // Unknown maps to "Closed" as well, so only Active packets are sent as "Open". Archived
        // packets, and any other status, are sent as "Closed".
        const string MatterStatus_Archived = "Closed", MatterStatus_Open = "Open", MatterStatus_Unknown = "Closed";
        object? ret = default;
        // The contact goes through GetOrThrow while the practice area goes through
        // GetIfPresentOrThrow. The two lookups therefore use different calls when an id has no
        // stored result. The ! only silences the nullable check.
        var Contact = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.ClientContact.Id!);
        var ServiceType = StorageAccess.GetIfPresentOrThrow(Input, PracticeAreas, x => x.Final.PracticeArea.Id!);
        var Type = Input.Final.Status switch
        {
            var x when x is PacketStatus.Archived => MatterStatus_Archived, var x when x is PacketStatus.Active => MatterStatus_Open, _ => MatterStatus_Unknown
        };
        // Matter_Type is the literal "Matter" from nameof, and Matter_Code carries the packet's
        // reference code.
        var Data = RequestJsons.AsDataReqest(new MatterRequestJson()
        {
            Contact_Id = Contact, Matter_Code = Input.Final.ReferenceCode, Matter_Name = Input.Final.Subject_Computed(), Matter_Description = Input.Final.Description_Computed(), Matter_Status = Type, Matter_Date_Opened = Input.Final.Date_Opened, Matter_ServiceType_Id = ServiceType, Matter_Type = nameof(Matter)
        }.WithMeta(Input, UserResults));
        // A blank result id means the packet has not been injected yet. ret starts null, so the
        // ??= always assigns.
        if (Input.Result.Id.IsBlank()) ret ??= await ApiClient.Matter.InsertAsync(Data);
        else ret ??= await ApiClient.Matter.UpdateAsync(Input.Result.Id, Data);
        return ret;
    }
}
