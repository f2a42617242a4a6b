/*
 * Builds the ordered list of phases for a migration engine based on MigrationEngineBase, using the
 * SimpleLaw options and Localizer types. Its one override groups agent invocations into ten phase
 * objects and passes the array to CreatePhases. The first two phases are built with
 * CreateLockedPhase and hold the authentication agents and the API client info agent. The other
 * eight use CreatePhase. Agents whose names refer to other records, such as contact email
 * addresses, matter participants or tag links to activities, sit in later phases than the agents
 * named for those records.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.SimpleLaw
{
    /// <summary>
    /// The generic arguments tie the base class to the SimpleLaw options and Localizer types. The
    /// class adds no fields or state of its own.
    /// </summary>
    internal class MigrationEngine
        : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// Passes the ten phases to CreatePhases in the order listed and returns the result. Each
        /// call allocates new phase and action arrays, so no phase objects are shared between
        /// calls.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // The phases are: 1, four authentication variants (API client, access token, browser,
            // refresh token); 2, API client info, taken from the Common.SimpleLaw namespace rather
            // than the local Agents namespace; 3, users; 4, tags, categories, custom field
            // definitions, practice areas and activity templates; 5, contacts, calendar entries,
            // tasks and invoices; 6, matters and contact details; 7, participants, notes, and
            // category and invoice links; 8, calendar and task links to entities; 9, time and
            // expense activities; 10, activity tag links to those activities.
            return CreatePhases(new IMigrationEnginePhase[]
                {
                    CreateLockedPhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.ApiClientAuthenticationAgent>(),
                            InvokeAgent<Agents.AccessTokenAuthenticationAgent>(),
                            InvokeAgent<Agents.BrowserAuthenticationAgent>(),
                            InvokeAgent<Agents.RefreshTokenAuthenticationAgent>()
                        }),
                    CreateLockedPhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Common.SimpleLaw.Agents.ApiClientInfoAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.UserAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.ActivityTagAgent>(),
                            InvokeAgent<Agents.CalendarEntryCategoryAgent>(),
                            InvokeAgent<Agents.ContactCategoryAgent>(),
            InvokeAgent<Agents.CustomFieldDefinitionAgent>(),
                            InvokeAgent<Agents.PracticeAreaAgent>(),
                            InvokeAgent<Agents.TaskEntryCategoryAgent>(),
                            InvokeAgent<Agents.TimeActivityTemplateAgent>(),
                            InvokeAgent<Agents.ExpenseActivityTemplateAgent>(),
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.ContactAgent>(),
                            InvokeAgent<Agents.CalendarEntryAgent>(),
                            InvokeAgent<Agents.TaskEntryAgent>(),
                            InvokeAgent<Agents.ArInvoiceAgent>(),
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.MatterAgent>(),
                            InvokeAgent<Agents.ContactEmailAddressAgent>(),
                            InvokeAgent<Agents.ContactPhoneNumberAgent>(),
                            InvokeAgent<Agents.ContactPostalAddressAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.ContactCategoryParticipantAgent>(),
                            InvokeAgent<Agents.MatterParticipantAgent>(),
                            InvokeAgent<Agents.ContactNoteAgent>(),
                            InvokeAgent<Agents.MatterNoteAgent>(),
                            InvokeAgent<Agents.CalendarEntryCategoryParticipatingCalendarEntryAgent>(),
                            InvokeAgent<Agents.TaskEntryCategoryParticipatingTaskEntryAgent>(),
                            InvokeAgent<Agents.ArInvoiceRelatedEntityAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.CalendarEntryRelatedEntityAgent>(),
                            InvokeAgent<Agents.TaskEntryAssignedToEntityAgent>(),
                            InvokeAgent<Agents.CalendarEntryParticipatingEntityAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.TimeActivityAgent>(),
                            InvokeAgent<Agents.ExpenseActivityAgent>()
                        }),
                    CreatePhase(
                        new IMigrationEngineAction[]
                        {
                            InvokeAgent<Agents.ActivityTagRelatedTimeActivityAgent>(),
                            InvokeAgent<Agents.ActivityTagRelatedExpenseActivityAgent>()
                        })
                });
        }
    }
}
