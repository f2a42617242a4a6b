using System.Collections.Generic;
using UniversalMigrator.Common.LandeDex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LandeDex.Agents;

namespace UniversalMigrator.Extract.LandeDex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
	/// through the default client and the firms of the user that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<ResourceAgent>(),
			InvokeAgent<ClientTypeAgent>(),
			InvokeAgent<ClientCustomFieldDefinitionAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ClientEmailAddressAgent>(),
			InvokeAgent<BinderCategoryAgent>(),
			InvokeAgent<BinderTypeAgent>(),
			InvokeAgent<BinderAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<TestCodeAgent>()));
}
