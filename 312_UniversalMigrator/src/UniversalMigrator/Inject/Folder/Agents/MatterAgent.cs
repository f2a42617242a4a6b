/*
 * Creates the on-disk folder for a matter from the configured path template and sets its created
 * and modified times, then returns the folder's path. Missing audit timestamps fall back to the
 * matter's opened and closed dates.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder.Agents;

internal class MatterAgent : Agent<UniversalMigrator.Storage.MatterPacket, Include_Matter>
{
	public required MatterPathTrimmer MatterPathTrimmer { get; init; }

	protected override async System.Threading.Tasks.Task<string> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		// The matter's folder path comes from the template, its defaults and its trimmer, filled
		// in from the matter's id and the lookup tables.
		var AbsoluteFolderParts = PathParts_Matter(AgentOptions.Target_Path_Matter_Template, AgentOptions.Target_Path_Matter_Defaults, AgentOptions.Target_Path_Matter_Trimmer, Input.Id, Contacts, Users, Matters, MatterStages, PracticeAreas);

		var DestinationFolder = Include_DocumentContent_CachePath.JoinPath(AbsoluteFolderParts.ToArray());

		System.IO.Directory.CreateDirectory(DestinationFolder);

		if(System.IO.Directory.Exists(DestinationFolder))
		{
			// Falls back to Date_Opened when there is no Created.At.
			DateTime? creationTime = Input.Final.Created.At?.UtcDateTime ?? Input.Final.Date_Opened?.UtcDateTime;
			// Falls back to Date_Closed, then to the creation time. For example, with only
			// Date_Opened set, both directory times equal that date.
			DateTime? updatedTime = Input.Final.Updated.At?.UtcDateTime ?? Input.Final.Date_Closed?.UtcDateTime ?? creationTime;

			try
			{
				if(creationTime is DateTime ct)
					System.IO.Directory.SetCreationTimeUtc(DestinationFolder, ct);
			}
			catch(Exception Exception)
			{
				AgentLogger.Error(Exception);
			}
			// Kept separate from the creation-time block, so one failure does not skip the other.
			try
			{
				if(updatedTime is DateTime ut)
					System.IO.Directory.SetLastWriteTimeUtc(DestinationFolder, ut);
			}
			catch(Exception Exception)
			{
				AgentLogger.Error(Exception);
			}
		}

		return DestinationFolder;
	}
}
