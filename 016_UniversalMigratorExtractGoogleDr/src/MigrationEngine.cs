/*
 * Defines the extract's custom phases as an ordered list for the base engine to run:
 * authentication, then API client info, then drive and folder retrieval, then documenting drives
 * and the folder tree.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.GoogleDrive;
using UniversalMigrator.Extract.GoogleDrive.Agents;
using UniversalMigrator.Serialization;
using UniversalMigrator.Storage;
using Resources = UniversalMigrator.Resources;

namespace UniversalMigrator.Extract.GoogleDrive
{
	/// <summary>
	/// Summary: Coordinates the work in the extract.
	/// </summary>
	internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// The first three phases are built with CreateLockedPhase and the last with CreatePhase.
		/// The base class decides what locking means, so moving an agent between phases may change
		/// how it runs.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		{
			// The order of this array is the phase order, so retrieval agents come after
			// authentication and client info, and the documenting agents run last.
			return
				CreatePhases
				(
					new IMigrationEnginePhase[]
					{
						CreateLockedPhase
						(
							new IMigrationEngineAction[]
							{
								InvokeAgent<ApiClientAuthenticationAgent>(),
								InvokeAgent<BrowserAuthenticationAgent>(),
								InvokeAgent<AccessTokenAuthenticationAgent>(),
								InvokeAgent<RefreshTokenAuthenticationAgent>()
							}
						),
						CreateLockedPhase
						(
							[
								InvokeAgent<UniversalMigrator.Common.Google.Agents.ApiClientInfoAgent>()
							]
						),
						CreateLockedPhase
						(
							new IMigrationEngineAction[]
							{
								InvokeAgent<Return_Drives_FromMe_Agent>(),
								InvokeAgent<Return_Drives_FromOrganization_Agent>(),
								InvokeAgent<Return_Folders_FromFolderId_Agent>()
							}
						),
						CreatePhase(
							new IMigrationEngineAction[]
							{
								InvokeAgent<DocumentDriveAgent>(),
								InvokeAgent<DocumentTreeAgent>()
							}
						)
					}
				);
		}
	}
}
