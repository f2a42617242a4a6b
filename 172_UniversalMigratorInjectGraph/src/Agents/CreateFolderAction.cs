/*
 * Resolves a folder path to a folder in a SharePoint drive of the matter's site and creates it
 * through Graph. The first path segment names the drive by its Id or Name. GetRootFolderAsync maps
 * the matter's stored result to a Site, indexes that site's drives and returns the chosen drive
 * with its root item. CreateFolderAsync then passes the remaining segments, run through
 * FileSystem.SafeFilePath, to CreateFolderCache.CreateFolderAsync together with the drive id and
 * that root item. The caches and the result map are injected through required init properties and
 * are only read here.
 */
using Microsoft.Graph.Models;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.ActionPlan;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class CreateFolderAction : AsyncInitializer {
  public required SiteApiCache Sites {
    protected get;
    init;
  }
  public required DriveApiCache_BySite DrivesBySite {
    protected get;
    init;
  }
  public required DriveRootApiCache DriveRoots {
    protected get;
    init;
  }
  public required Map_Id_To_Result<MatterPacket, string> MatterResults {
    protected get;
    init;
  }
  public required CreateFolderCache CreateFolderCache {
    protected get;
    init;
  }
  public async Task<DriveItem> CreateFolderAsync<TPacket>(StorageAccess StorageAccess, string[] Folder, Frame<TPacket> Matter)
    where TPacket : PolymorphicPacket, new() {
    DriveItem? ret = null;
    (Drive Drive1, DriveItem Item1) = await this.GetRootFolderAsync(StorageAccess, Folder, Matter);
    if(Drive1.Id is { } DriveId1) {
      // Folder[0] is the drive key already used by GetRootFolderAsync, so only later segments form
      // the path. For example, ["Documents", "Root", "A"] becomes ["/", "A"] after the next step.
      List<string> FolderNoRoot = [.. Folder[1..]];
      if(FolderNoRoot.Any()) {
        // A first segment equal to "root" in any letter case is replaced by "/".
        FolderNoRoot[0] = FolderNoRoot[0].ToUpperInvariant() == "ROOT" ? "/" : FolderNoRoot[0];
      }
      FolderNoRoot = FileSystem.SafeFilePath(FolderNoRoot);
      ret = await this.CreateFolderCache.CreateFolderAsync(DriveId1, Item1, [.. FolderNoRoot.ToArray()]);
    }
    // If the drive has no Id or the cache yields null, an InvalidOperationException is thrown
    // instead of returning null.
    return ret ?? throw new InvalidOperationException();
  }
  protected async Task<(Drive, DriveItem)> GetRootFolderAsync<TPacket>(StorageAccess StorageAccess, string[] Folder, Frame<TPacket> Matter)
    where TPacket : PolymorphicPacket, new() {
    // The matter's stored result is looked up through StorageAccess by the frame's Final.Parent.Id
    // and is then used as a key into Sites.ById.
    string MatterId = StorageAccess.GetOrThrow(Matter, this.MatterResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
    Site Site1 = this.Sites.ById.GetOrThrow(MatterId, () => new InvalidOperationException("The Matter provided does not contain a Site ID matching one of the configured Sites."));
    IEnumerable<Drive> Drives = this.DrivesBySite.ByIds[Site1];
    // Each drive is keyed by both its Id and its Name, case-insensitively. A key seen twice lands
    // in DuplicateIds, while DriveMap keeps the last drive registered under it.
    HashSet<string> ValidRoots = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    Dictionary<string, Drive> DriveMap = new Dictionary<string, Drive>(StringComparer.InvariantCultureIgnoreCase);
    HashSet<string> DuplicateIds = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    foreach(Drive Drive in Drives) {
      string[] Keys = new string?[] { Drive.Id, Drive.Name }.WhereIsNotBlank().ToArray();
      foreach(string Key in Keys) {
        DriveMap[Key] = Drive;
        if(!ValidRoots.Add(Key)) {
          DuplicateIds.Add(Key);
        }
      }
    }
    // An empty path is rejected, and the message lists every known drive Id and Name as valid
    // choices.
    if(Folder.Length == 0) {
      HashSet<string> ValidRoots1 = ValidRoots;
      throw new InvalidOperationException("The smallest valid path is a single string for the root of the SharePoint drive including the Site ID, the default Drive Name, or the Drive ID.  One of the following was expected: " + ValidRoots1.JoinSpace(1));
    }
    DriveItem? RootFolder = null;
    Drive? Drive2 = null;
    if(Folder.Length >= 1) {
      string DriveKey1 = Folder[0];
      // An ambiguous key is refused before the lookup, so the drive that happened to be mapped
      // last is never picked silently.
      if(DuplicateIds.Contains(DriveKey1)) {
        throw new InvalidOperationException("The Drive with Name \"" + DriveKey1 + "\" exists multiple times in the site.  Please use Drive IDs instead.");
      }
      Drive2 = DriveMap.GetOrThrow(DriveKey1, () => new InvalidOperationException());
      // The chosen drive must have an entry in DriveRoots, or an InvalidOperationException is
      // thrown.
      RootFolder = this.DriveRoots.ById.GetOrThrow(Drive2, () => new InvalidOperationException());
    }
    return RootFolder is not null && Drive2 is not null ? (Drive2, RootFolder) : throw new InvalidOperationException();
  }
}
