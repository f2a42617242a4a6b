using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

namespace UniversalMigrator.Extract.Zoho.WorkDrive;

/// <summary>
/// Signs in first, then reads who is signed in, then extracts the users and the document tree.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<Common.Zoho.Agents.ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// The display names shown for the agents in output.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(ApiClientAuthenticationAgent), "API Client Authentication" },
		{ typeof(AccessTokenAuthenticationAgent), "Access Token Authentication" },
		{ typeof(BrowserAuthenticationAgent), "Browser Authentication" },
		{ typeof(Common.Zoho.Agents.ApiClientInfoAgent), "Get API Client Information" },
		{ typeof(UserAgent), "User" },
		{ typeof(DocumentFileAgent), "Document" },
	};
}
