/*
 * Declares which agents the Docketwise extraction runs, using this extractor's options and
 * Localizer for output names. GetCustomMigrationEnginePhases returns phases built from InvokeAgent
 * entries.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Docketwise.Agents;

namespace UniversalMigrator.Extract.Docketwise
{
	internal class MigrationEngine
		: MigrationEngineBase<MigrationEngineOptions, Localizer>
	{

		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		{
            // A single phase holds all twenty-one agents, so adding an agent means adding its
            // InvokeAgent entry here; a separate CreatePhase passed to CreatePhases would be
            // needed to place agents in another phase.
            return CreatePhases(
            	CreatePhase
				(
					InvokeAgent<CalendarEntryAgent>(),
					InvokeAgent<CalendarEntryCategoryAgent>(),
					InvokeAgent<CommunicationAgent>(),
					InvokeAgent<ContactAgent>(),
					InvokeAgent<ContactNoteAgent>(),
					InvokeAgent<ContactPhoneAddressAgent>(),
					InvokeAgent<ContactPostalAddressAgent>(),
					InvokeAgent<ContactRelationshipAgent>(),
					InvokeAgent<DocumentFileAgent>(),
					InvokeAgent<ExpenseActivityAgent>(),
					InvokeAgent<InvoiceAgent>(),
					InvokeAgent<MatterAgent>(),
					InvokeAgent<MatterStageAgent>(),
					InvokeAgent<MatterNoteAgent>(),
					InvokeAgent<NoteCategoryAgent>(),
					InvokeAgent<OfficeAgent>(),
					InvokeAgent<PracticeAreaAgent>(),
					InvokeAgent<TaskEntryAgent>(),
					InvokeAgent<TimeActivityAgent>(),
					InvokeAgent<UserAgent>(),
					InvokeAgent<StaticDataAgent>()
				)
			);
		}
	}

}
