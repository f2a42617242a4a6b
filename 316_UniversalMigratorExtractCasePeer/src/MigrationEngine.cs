/*
 * Defines how the CasePeer extract runs. MigrationEngine gives MigrationEngineBase, which is typed
 * by MigrationEngineOptions and the Localizer below, a single custom phase made of agent
 * invocations. Localizer gives the base its type-name map. The UA alias shortens the agent
 * namespace, so each agent is written as UA.ClientAgent and so on.
 */
using UniversalMigrator.Engine;
using UA = UniversalMigrator.Extract.CasePeerDb.Agents;

namespace UniversalMigrator.Extract.CasePeerDb;

/// <summary>
/// Runs the CasePeer database extract as one custom phase that holds every agent; the caches the
/// agents need are loaded before them.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// CreatePhase takes every InvokeAgent&lt;T&gt;() result as one phase, and CreatePhases wraps
	/// that single phase into the sequence returned here. Adding an agent to the run means adding
	/// one InvokeAgent line inside this call.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		=> CreatePhases(CreatePhase(
			InvokeAgent<UA.ClientAgent>(),
			InvokeAgent<UA.ClientHealthInsuranceAgent>(),
			InvokeAgent<UA.ContactCategoryAgent>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_Clerk>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_CourtHouse>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_Defendant>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_ExpertWitness>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_Judge>(),
			InvokeAgent<UA.ContactCategoryParticipatingContact_Mediator>(),
			InvokeAgent<UA.ContactEmailAddressAgent>(),
			InvokeAgent<UA.ContactPhoneAddressAgent>(),
			InvokeAgent<UA.ContactPostalAddressAgent>(),
			InvokeAgent<UA.ContactRelatedContactAgent_Ajuster>(),
			InvokeAgent<UA.ContactWebsiteAddressAgent>(),
			InvokeAgent<UA.DefendantInsuranceAgent>(),
			InvokeAgent<UA.MatterAgent>(),
			InvokeAgent<UA.MatterNoteAgent>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_Defendant>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_ExpertWitness>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_LitigationTab>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_OtherParty>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_OtherPlaintiff>(),
			InvokeAgent<UA.MatterParticipatingContactAgent_Witness>(),
			InvokeAgent<UA.MatterStageAgent>(),
			InvokeAgent<UA.PlaintiffInsuranceAgent>(),
			InvokeAgent<UA.PracticeAreaAgent>(),
			InvokeAgent<UA.TaskEntryAgent>(),
			InvokeAgent<UA.UserAgent>()));
}

/// <summary>
/// The agents keep the base's names.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// A fresh, empty dictionary is returned on each call, so the map holds no Type keys at all.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
