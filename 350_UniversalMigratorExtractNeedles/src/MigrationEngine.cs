/*
 * Configures an extraction engine by giving the generic base engine, typed by its options and
 * localizer, one custom phase listing the agents to invoke.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Needles.Agents;

namespace UniversalMigrator.Extract.Needles
{
  internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
  {
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
      // Every agent sits in one single phase, so none is placed in a later phase than another; a
      // new agent needs its own InvokeAgent entry in this list.
      return CreatePhases(
      [
        CreatePhase(
        [
          InvokeAgent<CalendarEntryAgent>(),
          InvokeAgent<ContactAgent>(),
          InvokeAgent<ContactPostalAddressAgent>(),
          InvokeAgent<DocumentCategoryAgent>(),
          InvokeAgent<DocumentFileAgent>(),
          InvokeAgent<MatterAgent>(),
          InvokeAgent<MatterCategoryAgent>(),
          InvokeAgent<MatterCustomFieldContactValueAgent>(),
          InvokeAgent<MatterCustomFieldDataValueAgent>(),
          InvokeAgent<MatterCustomFieldDefinitionAgent>(),
          InvokeAgent<MatterDateCalendarEntryAgent>(),
          InvokeAgent<MatterNoteAgent>(),
          InvokeAgent<MatterParticipatingContactAgent>(),
          InvokeAgent<OfficeAgent>(),
          InvokeAgent<PracticeAreaAgent>(),
          InvokeAgent<ProviderAgent>(),
          InvokeAgent<TaskEntryAgent>(),
          InvokeAgent<UserAgent>(),
          InvokeAgent<InsurancePolicyAgent>(),
          InvokeAgent<StaticDataAgent>()
        ])
      ]);
    }

    /// <summary>
    /// The parameterless constructor only forwards to the base constructor and adds no setup of its
    /// own.
    /// </summary>
    public MigrationEngine() : base()
    {
    }
  }
}
