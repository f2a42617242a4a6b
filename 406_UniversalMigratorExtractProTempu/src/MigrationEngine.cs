/*
 * Sets up the custom migration phases with MigrationEngineOptions and this project's Localizer.
 * The result is a single phase that invokes all twelve extractor agents.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ProTempus;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ProTempus
{
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// All agents share one phase, so none is placed in a later phase than another. How agents
        /// inside a phase are ordered or run in parallel is decided by MigrationEngineBase.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
            => CreatePhases(
                [
                CreatePhase(
                    [
                        InvokeAgent<Agents.CalendarEntryAgent>(),
                        InvokeAgent<Agents.ContactAgent>(),
                        InvokeAgent<Agents.ContactEmailAgent>(),
                        InvokeAgent<Agents.ContactRelatedContactAgent>(),
                        InvokeAgent<Agents.ExpenseEntryAgent>(),
                        InvokeAgent<Agents.InvoiceAgent>(),
                        InvokeAgent<Agents.MatterAgent>(),
                        InvokeAgent<Agents.MatterParticipatingContactAgent>(),
                        InvokeAgent<Agents.NoteAgent>(),
                        InvokeAgent<Agents.PracticeAreaAgent>(),
                        InvokeAgent<Agents.StaticDataAgent>(),
                        InvokeAgent<Agents.UserAgent>()
                    ])
                ]);
    }
}
