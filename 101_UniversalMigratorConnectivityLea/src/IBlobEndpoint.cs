/*
 * Declares one download operation that turns a FileRequest into a RemoteFileInfo.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IBlobEndpoint : IApiEndpoint
{
    Task<RemoteFileInfo> DownloadAsync(FileRequest Request);
}
