/*
 * Makes the on-disk folder for a document folder and sets its created and modified times from the
 * packet, then returns the folder's path. The path is the parent record's folder parts followed by
 * the folder's own relative path, both placed under the content cache path. Timestamp failures are
 * logged and do not stop the item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder.Agents;

internal class DocumentFolderAgent : Agent<UniversalMigrator.Storage.DocumentFolderPacket, Include_DocumentFolder>
{
	protected override async System.Threading.Tasks.Task<string> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var AbsoluteFolderParts = PathParts(AgentOptions, Input.Final.Parent.Type, Input.Final.Parent.Id, Users, Contacts, Matters, MatterStages, PracticeAreas);

		var DestinationFolderParts = PathParts_Folder(Input.Final.Folder.RelativePath, AgentOptions.Target_Path_Folder_Trimmer);

		// The relative-path parts are appended after the parent's parts, so the folder is nested
		// inside its parent's directory.
		var DestinationFolder = Include_DocumentContent_CachePath.JoinPath(AbsoluteFolderParts.Concat(DestinationFolderParts));

		// CreateDirectory does nothing when the folder already exists, so re-running an item
		// reuses it.
		System.IO.Directory.CreateDirectory(DestinationFolder);

		if(System.IO.Directory.Exists(DestinationFolder))
		{
			// Each timestamp has its own try block, so a failure setting the creation time still
			// lets the last-write time be set.
			try
			{
				// A missing Created.At leaves the creation time at whatever the file system
				// assigned.
				DateTime? dt = Input.Final.Created.At?.UtcDateTime;
				if(dt is DateTime t)
					System.IO.Directory.SetCreationTimeUtc(DestinationFolder, t);
			}
			catch(Exception Exception)
			{
				AgentLogger.Error(Exception);
			}
			try
			{
				DateTime? dt = Input.Final.Updated.At?.UtcDateTime;
				if(dt is DateTime t)
					System.IO.Directory.SetLastWriteTimeUtc(DestinationFolder, t);
			}
			catch(Exception Exception)
			{
				AgentLogger.Error(Exception);
			}
		}

		return DestinationFolder;
	}

	protected override System.Linq.IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<DocumentFolderPacket>> DbSet)
	{
		var x = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// On top of the base filter, only folders whose parent is a matter are processed.
		return x.Where(a => a.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
	}
}
