/*
 * A background task whose only work is to call QueueAsync on the required license-queue extension,
 * passing its cancellation token through.
 */
using Framework;
using Framework.Extensions;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Licensing.Queue;

#nullable enable

public class LoadLicenseCheckExtension : BackgroundTaskExtension
{
    public required LoadLicenseQueueExtension Queue { protected get; init; }

    protected override async Task BackgroundTaskAsync(CancellationToken Token)
    {
        await Queue.QueueAsync(Token);
    }
}
