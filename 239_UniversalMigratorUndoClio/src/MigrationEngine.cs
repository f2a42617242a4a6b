/*
 * Sets the order of phases for undoing a Clio migration. Authentication agents come first, then
 * the account-info lookup, then every record agent in one shared phase.
 */
using System.Collections.Generic;

using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Undo.Clio.Agents;

namespace UniversalMigrator.Undo.Clio;

/// <summary>
/// The generic arguments select the engine options type and the Localizer that supplies the labels.
/// The only member here is the phase list.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// CreatePhases receives three phases in this order. The first is a locked phase with five
    /// authentication agents: API client, access token, browser, bot clicker and session token. The
    /// second is a locked phase with ApiClientInfoAgent alone. The third is built with CreatePhase
    /// rather than CreateLockedPhase and holds 33 record agents, including the two GL bot-clicker
    /// agents.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
    [
        CreateLockedPhase(InvokeAgent<ApiClientAuthenticationAgent>(), InvokeAgent<AccessTokenAuthenticationAgent>(), InvokeAgent<BrowserAuthenticationAgent>(), InvokeAgent<BotClickerAuthenticationAgent>(), InvokeAgent<SessionTokenAuthenticationAgent>()),
        CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
        CreatePhase(InvokeAgent<CalendarEntryAgent>(), InvokeAgent<CalendarEntryCategoryAgent>(), InvokeAgent<CommunicationAgent>(), InvokeAgent<ContactAgent>(), InvokeAgent<ContactEmailAddressAgent>(), InvokeAgent<ContactMessengerAddressAgent>(), InvokeAgent<ContactNoteAgent>(), InvokeAgent<ContactPhoneAddressAgent>(), InvokeAgent<ContactPostalAddressAgent>(), InvokeAgent<ContactWebAddressAgent>(), InvokeAgent<CustomFieldDefinitionAgent>(), InvokeAgent<CustomFieldGroupAgent>(), InvokeAgent<CustomFieldValueAgent>(), InvokeAgent<DocumentCategoryAgent>(), InvokeAgent<DocumentFileAgent>(), InvokeAgent<DocumentFileNoteAgent>(), InvokeAgent<DocumentFolderAgent>(), InvokeAgent<DocumentFolderNoteAgent>(), InvokeAgent<ExpenseActivityAgent>(), InvokeAgent<ExpenseActivityTemplateAgent>(), InvokeAgent<FeeActivityAgent>(), InvokeAgent<FeeActivityTemplateAgent>(), InvokeAgent<InvoiceAgent>(), InvokeAgent<MatterAgent>(), InvokeAgent<MatterNoteAgent>(), InvokeAgent<MatterParticipatingContactAgent>(), InvokeAgent<MatterParticipatingUserAgent>(), InvokeAgent<PracticeAreaAgent>(), InvokeAgent<TaskEntryAgent>(), InvokeAgent<TimeActivityAgent>(), InvokeAgent<TimeActivityTemplateAgent>(), InvokeAgent<GlActivityBotClickerAgent>(), InvokeAgent<GlBankAccountBotClickerAgent>()),
    ]);
}
