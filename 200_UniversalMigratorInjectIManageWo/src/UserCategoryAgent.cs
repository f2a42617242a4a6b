/*
 * Finds or creates the destination library group for one user category packet. It skips packets
 * that already have a result id. It then lists the library's existing groups and matches on
 * reference code first, then on computed subject. Only when neither matches does it add a new
 * group, taking the external flag from Kind and the enabled flag from Status.
 */
using System.Data;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Tracking;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class UserCategoryAgent : Agent<UserCategoryPacket, UniversalMigrator.Connectivity.IManageWork.LibraryGroupJson, Include_UserCategory>
{
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<LibraryGroupJson?> InjectItemAsync(Frame<UserCategoryPacket> Input, AgentContext Context)
    {
        LibraryGroupJson? Destination = null;
        // A non-blank result id means the packet was already injected, so null is returned and no
        // API call is made.
        if (!Input.Result.Id.IsBlank())
            return Destination;

        StorageAccess.AssertIfBlank(Input, Input => Input.Final.ReferenceCode);

        if (Destination is null)
        {
            var ExistingLists = new List<LibraryGroupJson>();

            // The IsEmpty check below keeps the first list that loads. If listing throws, the list
            // stays empty and the code falls through to creating a group.
            foreach (var Type in new LibraryGroupEndpointBase[] { Context.ApiClient.LibraryGroup })
            {
                try
                {
                    if (ExistingLists.IsEmpty())
                    {
                        ExistingLists = await Type.List(Context.User.Customer_Id, Context.Library.Id).ToListAsync().DefaultAwait();
                    }
                }
                catch (Exception Error) { Error.Ignore(); }
            }

            var Subject = Input.Final.Subject_Computed();
            var ReferenceCode = Input.Final.ReferenceCode;
            // An id match wins over a name match, so a group renamed at the destination is still
            // found by its reference code.
            Destination = ExistingLists.Where(x => x.Id.AsText().Equals(ReferenceCode)).FirstOrDefault();

            if (Destination is null)
            {
                Destination = ExistingLists.Where(x => x.Full_Name.AsText().Equals(Subject)).FirstOrDefault();
            }
        }

        // A blank Kind passes and yields Is_External false, the same as Internal.
        StorageAccess.AssertIfInvalid(Input, Input => Input.Final.Kind, [string.Empty, UserPacketKind.Internal, UserPacketKind.External]);

        if (Destination is null)
        {
            var X = new AddLibraryGroupCommand()
            {
                Id = Input.Final.ReferenceCode,
                Full_Name = Input.Final.Subject_Computed(),
                Is_External = (Input.Final.Kind.AsText().Equals(UserPacketKind.External) ? true : false),
                Enabled = Input.Final.Status == PacketStatus.Active,
            };

            Destination = await Context.ApiClient.LibraryGroup.AddAsync(Context.User.Customer_Id, Context.Library.Id, X).DefaultAwait();
        }

        return Destination;
    }
}
