/*
 * Builds the ordered list of phases that drives this extraction. Authentication comes first, then
 * API client info, then the Return_ lookup agents for drives, folders, groups, sites and users. A
 * final phase holds the user, service principal, category, document-file and test-code agents.
 */
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Extract.Graph.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Engine.Attributes;
using UniversalMigrator.Engine.Options;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		return CreatePhases
		(
			CreateLockedPhase
			(
				InvokeAgent<ApiClientAuthenticationAgent>(),
				InvokeAgent<BrowserAuthenticationAgent>(),
				InvokeAgent<ServiceAccountTokenAuthenticationAgent>(),
				InvokeAgent<ServiceAccountCsvAuthenticationAgent>()
			),

			CreateLockedPhase( InvokeAgent<ApiClientInfoAgent>() ),

			CreateLockedPhase
			(
				InvokeAgent<Return_Drives_FromDriveId_Agent>(),
				InvokeAgent<Return_Drives_FromGroupId_Agent>(),
				InvokeAgent<Return_Drives_FromOrganization_Agent>(),
				InvokeAgent<Return_Drives_FromSiteId_Agent>(),
				InvokeAgent<Return_Drives_FromUserId_Agent>(),
				InvokeAgent<Return_Folders_FromDriveId_Agent>(),
				InvokeAgent<Return_Folders_FromFolderId_Agent>(),
				InvokeAgent<Return_Groups_FromOrganization_Agent>(),
				InvokeAgent<Return_Groups_FromUserId_Agent>(),
				InvokeAgent<Return_Groups_FromGroupId_Agent>(),
				InvokeAgent<Return_Sites_FromOrganization_Agent>(),
				InvokeAgent<Return_Sites_FromGroupId_Agent>(),
				InvokeAgent<Return_Sites_FromParentSiteId_Agent>(),
				InvokeAgent<Return_Sites_FromSiteId_Agent>(),
				InvokeAgent<Return_Sites_FromUserId_Agent>(),
				InvokeAgent<Return_Users_FromGroupId_Agent>(),
				InvokeAgent<Return_Users_FromUserId_Agent>(),
				InvokeAgent<Return_Users_FromMe_Agent>(),
				InvokeAgent<Return_Users_FromOrganization_Agent>()
			),

			CreatePhase
			(
				InvokeAgent<TestCodeAgent>(),

				InvokeAgent<UserAgent>(),
				InvokeAgent<ServicePrincipalAgent>(),

				InvokeAgent<UserCategoryAgent>(),
				InvokeAgent<DocumentFileAgent>()
			)
		);
	}
}
