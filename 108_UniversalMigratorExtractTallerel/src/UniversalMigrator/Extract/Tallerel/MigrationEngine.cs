/*
 * Defines the Tallerel extraction run as three phases, passed to the base engine's CreatePhases in
 * a fixed order. The two authentication agents come first, then the client-info agent, then one
 * phase holding every data agent. Options and display names come from the generic arguments
 * MigrationEngineOptions and Localizer.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Tallerel
{
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// The first two phases are built with CreateLockedPhase and the third with CreatePhase.
        /// Each InvokeAgent&lt;T&gt; call wraps one agent type, and the array order is the order
        /// handed to CreatePhases.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase>
            GetCustomMigrationEnginePhases()
            => CreatePhases(new IMigrationEnginePhase[]
            {
                CreateLockedPhase(
                [
                    InvokeAgent<Agents.ApiClientAuthenticationAgent>(),
                    InvokeAgent<Agents.BotClickerAuthenticationAgent>()]),
                CreateLockedPhase([InvokeAgent<Agents.ApiClientInfoAgent>()]),
                CreatePhase(
                [
                    InvokeAgent<Agents.ActivityExpenseEntryAgent>(),
                    InvokeAgent<Agents.ActivityFeeEntryAgent>(),
                    InvokeAgent<Agents.ActivityTimeEntryAgent>(),
                    InvokeAgent<Agents.CalendarEntryAgent>(),
                    InvokeAgent<Agents.ContactAgent>(),
                    InvokeAgent<Agents.ContactCustomFieldDefinitionAgent>(),
                    InvokeAgent<Agents.ContactCategoryAgent>(),
                    InvokeAgent<Agents.CustomFieldGroupAgent>(),
                    InvokeAgent<Agents.CustomObjectInstanceAgent>(),
                    InvokeAgent<Agents.DeadlineChainInstanceAgent>(),
                    InvokeAgent<Agents.DeadlineChainTemplateAgent>(),
                    InvokeAgent<Agents.DocumentContentAgent>(),
                    InvokeAgent<Agents.InvoiceAgent>(),
                    InvokeAgent<Agents.MatterAgent>(),
                    InvokeAgent<Agents.MatterCategoryAgent>(),
                    InvokeAgent<Agents.MatterNoteAgent>(),
                    InvokeAgent<Agents.MatterStageAgent>(),
                    InvokeAgent<Agents.PaymentAgent>(),
                    InvokeAgent<Agents.PracticeAreaAgent>(),
                    InvokeAgent<Agents.MatterParticipatingUserAgent>(),
                    InvokeAgent<Agents.MatterParticipatingContactAgent>(),
                    InvokeAgent<Agents.ProjectCalendarEntryAgent>(),
                    InvokeAgent<Agents.TaskEntryDeadlineAgent>(),
                    InvokeAgent<Agents.TagDefinitionAgent>(),
                    InvokeAgent<Agents.UserAgent_Organizations>(),
                    InvokeAgent<Agents.UserAgent_Users>(),
                    InvokeAgent<Agents.StaticDataAgent>()]),
            });
    }
}
