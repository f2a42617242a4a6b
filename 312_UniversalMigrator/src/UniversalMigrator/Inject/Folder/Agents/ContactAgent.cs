/*
 * Creates the target folder for one contact and returns its path. Path parts come from the contact
 * template, defaults and trimmer in AgentOptions applied to the contact's Id; the folder's times
 * are then set from the contact's final record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder.Agents;

internal class ContactAgent : global::UniversalMigrator.Inject.Folder.Agents.Agent<ContactPacket, Include_Contact>
{
	#region ContactPathTrimmer Property

	public required ContactPathTrimmer ContactPathTrimmer
	{
		protected get;
		init;
	}

	#endregion

	protected override async Task<string> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		List<string> Target_Path_Parts = PathParts_Contact(
			this.AgentOptions.Target_Path_Contact_Template,
			this.AgentOptions.Target_Path_Contact_Defaults,
			this.AgentOptions.Target_Path_Contact_Trimmer,
			Input.Id,
			Contacts);

		string? Target_Path = Include_DocumentContent_CachePath.JoinPath((IEnumerable<string>)[.. Target_Path_Parts ]);

		Directory.CreateDirectory(Target_Path);

		///
		/// Set creation and last modified dates
		///
		if (Directory.Exists(Target_Path))
		{
			DateTime? createdTime = Input.Final.Created.At?.UtcDateTime;
			// With no update time the last-write time falls back to the creation time, so it is
			// left unset only when neither time is known.
			DateTime? modifedTime = Input.Final.Updated.At?.UtcDateTime ?? createdTime;
			// Each timestamp is set in its own try, so a failure on one is logged and the other is
			// still attempted.
			try
			{
				if (createdTime is DateTime creationTime)
				{
					Directory.SetCreationTimeUtc(path: Target_Path, creationTimeUtc: creationTime);
				}
			}
			catch (Exception exception)
			{
				this.AgentLogger.Error(exception);
			}
			try
			{
				if (modifedTime is DateTime lastWriteTime)
				{
					Directory.SetLastWriteTimeUtc(path: Target_Path, lastWriteTimeUtc: lastWriteTime);
				}
			}
			catch (Exception exception)
			{
				this.AgentLogger.Error(exception);
			}
		}

		return Target_Path;
	}
}
