using System.Collections.Generic;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MailChimp.Agents;

namespace UniversalMigrator.Extract.MailChimp;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
	/// through the default client and account that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<ListAgent>(),
			InvokeAgent<ListSegmentAgent>(),
			InvokeAgent<MemberAgent>(),
			InvokeAgent<NoteAgent>()));
}
