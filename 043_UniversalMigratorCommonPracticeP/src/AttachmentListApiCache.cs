/*
 * Gives the ListApiCache base its attachment list entries by streaming
 * ApiClient.Attachments.ListAsync() straight through, with no filtering or reshaping at all.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class AttachmentListApiCache : ListApiCache<AttachmentListJson>
{

    protected override IAsyncEnumerable<AttachmentListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Attachments.ListAsync();

}
