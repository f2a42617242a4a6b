using System.Collections.Generic;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Bill4Time.Agents;

namespace UniversalMigrator.Extract.Bill4Time;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the lists
	/// through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ClientNoteAgent>(),
			InvokeAgent<ContactRelationshipAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<InvoicePaymentAllocationAgent>(),
			InvokeAgent<DocumentContentAgent>()));
}
