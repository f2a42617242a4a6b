/*
 * Turns each distinct drive id found in the document caches into one DocumentDrivePacket frame.
 * GetItemsAsync gathers the ids, then ConvertItemAsync runs once per id. It picks a title and, for
 * ids that are not virtual, fetches the drive's metadata through the default client before
 * yielding the frame. When Include_DocumentDrive is not enabled, nothing is yielded for any id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

class DocumentDriveAgent
    : Agent<string,Include_Any>
{
    public required Include_DocumentDrive Include_DocumentDrive { protected get; init; }
    public required DocumentContextApiCache Caches { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string DriveId, QueryExtractorInputContext InputContext)
    {
        if (Include_DocumentDrive.IsEnabled())
        {
            DriveJson? Drive = null;

            string title = DriveId;
            // Virtual ids get a fixed localized title and no API call, so Drive stays null and the
            // packet's Content and View_Url are built from null.
            if (DriveId == VirtualDriveIds.Shares)
            {
                title = UTF8.DisplayHierarchiesDocumentDriveAgent_SharesTitle;
            }
            else if (DriveId == VirtualDriveIds.MyDrive)
            {
                title = UTF8.DisplayHierarchiesDocumentDriveAgent_MyDriveTitle;
            }
            else if (ApiClients.DefaultClient is ApiClient MainClient)
            {
                try
                {
                    Drive = await MainClient.DriveItem(DriveId)
                        .GetAsync([ArgRequests.AllFields])
                        .DefaultAwait();
                    // The title is the drive's Name when one comes back; the id stays the drive's.
                    title = Drive?.Name ?? title;
                }
                catch (Exception e)
                {
                    // A failed fetch is swallowed, so the packet is still emitted with the raw id
                    // as its title and no drive metadata. The same happens when the default client
                    // is not an ApiClient.
                    e.Ignore();
                }
            }

            var drive = new Frame<DocumentDrivePacket>()
            {
                Original =
                {
                    Id = AgentHelpers.GetDriveId(DriveId),
                    Subject = title,
                },
                Source =
                {
                    Content = Serialize(Drive),
                    View_Url = GetViewUrl(Drive),
                },
            };
            yield return drive.WithMeta(Drive).Create();
        }
    }


    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Blank ids are dropped and duplicates removed, so each drive produces one packet. ToList
        // snapshots the cache values at the moment of the call.
        return Caches.Values.Select(x => x.Drive_Override_Id)
            .WhereIsNotBlank()
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
    }
}
