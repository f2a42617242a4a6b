/*
 * Supplies the localizer with a table that maps each agent class known to this Clio injection
 * project to a display name read from the Strings resources. The table is built in one collection
 * initializer and returned through a protected override of OutputLocalizer. The entries are
 * grouped by blank lines, for example authentication agents, contact sub-records, communication
 * links and calendar links. The grouping is only visual, since lookups go by type and not by
 * position. An agent type left out of the table has no friendly name here.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Inject.Clio.Agents;

namespace UniversalMigrator.Inject.Clio
{
    /// <summary>
    /// Internal, so only this assembly can see it. It declares a single member and takes everything
    /// else from OutputLocalizer.
    /// </summary>
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Builds a new Dictionary on every call, so a caller that changes the returned table does
        /// not affect later calls. Each display name is read from its Strings member at the moment
        /// the method runs, not stored once when the class loads.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            // The collection initializer calls Add for each pair, so listing the same agent type
            // twice would throw ArgumentException when this method runs, not when the code
            // compiles. The 47 types listed here are all distinct. Adding another agent means
            // adding one more pair: the typeof key plus its matching FriendlyTypename_ member in
            // Strings. The pair can go in any group, since placement does not affect lookups.
            return new Dictionary<Type, string>()
            {
                {typeof(ApiClientAuthenticationAgent), Strings.FriendlyTypename_ApiClientAuthenticationAgent},
                {typeof(AccessTokenAuthenticationAgent), Strings.FriendlyTypename_AccessTokenAuthenticationAgent},
                {typeof(BrowserAuthenticationAgent), Strings.FriendlyTypename_BrowserAuthenticationAgent},
                {typeof(ApiClientInfoAgent), Strings.FriendlyTypename_ApiClientInfoAgent},
                
                {typeof(PracticeAreaAgent), Strings.FriendlyTypename_PracticeAreaAgent},

                {typeof(DocumentCategoryAgent), Strings.FriendlyTypename_DocumentCategoryAgent},
                {typeof(UserAgent), Strings.FriendlyTypename_UserAgent},
                
                {typeof(CustomFieldDefinitionAgent), Strings.FriendlyTypename_CustomFieldDefinitionAgent},
                
                {typeof(TimeActivityTemplateAgent), Strings.FriendlyTypename_TimeActivityTemplateAgent},
                {typeof(ExpenseActivityTemplateAgent), Strings.FriendlyTypename_ExpenseActivityTemplateAgent},
                
				{typeof(FeeActivityTemplateAgent), Strings.FriendlyTypename_FeeActivityTemplateAgent },
				{typeof(ContactAgent), Strings.FriendlyTypename_ContactAgent},


                {typeof(CustomFieldDefinitionPicklistOptionAgent), Strings.FriendlyTypename_CustomFieldDefinitionPicklistOptionAgent},

                {typeof(ContactEmailAddressAgent), Strings.FriendlyTypename_ContactEmailAddressAgent},
                {typeof(ContactWebAddressAgent), Strings.FriendlyTypename_ContactWebAddressAgent},
                {typeof(ContactPostalAddressAgent), Strings.FriendlyTypename_ContactPostalAddressAgent},
                {typeof(ContactMessengerAddressAgent), Strings.FriendlyTypename_ContactMessengerAddressAgent},
                {typeof(ContactPhoneNumberAgent), Strings.FriendlyTypename_ContactPhoneNumberAgent},
                {typeof(MatterAgent), Strings.FriendlyTypename_MatterAgent},
                
                {typeof(ContactNoteAgent), Strings.FriendlyTypename_ContactNoteAgent},
                {typeof(ContactCustomFieldValueAgent), Strings.FriendlyTypename_ContactCustomFieldValueAgent},
                {typeof(MatterCustomFieldValueAgent), Strings.FriendlyTypename_MatterCustomFieldValueAgent},
                {typeof(MatterNoteAgent), Strings.FriendlyTypename_MatterNoteAgent},

                {typeof(GlActivityBotClickerAgent), Strings.FriendlyTypename_GlActivityBotClickerAgent},
                {typeof(TaskEntryAgent), Strings.FriendlyTypename_TaskEntryAgent},
                {typeof(TaskEntryRelatedMatterAgent), Strings.FriendlyTypename_TaskEntryRelatedMatterAgent},

                {typeof(TextSnippetUserAgent), Strings.FriendlyTypename_TextSnippetUserAgent},
                {typeof(CalendarEntryAgent), Strings.FriendlyTypename_CalendarEntryAgent},
				{typeof(CalendarEntryCategoryAgent), Strings.FriendlyTypename_CalendarEntryCategoryAgent},

                {typeof(MatterParticipatingContactAgent), Strings.FriendlyTypename_MatterParticipatingContactAgent},
                {typeof(MatterParticipatingUserAgent), Strings.FriendlyTypename_MatterParticipatingUserAgent},

                {typeof(CommunicationAgent), Strings.FriendlyTypename_CommunicationAgent},
                
                {typeof(InvoiceAgent), Strings.FriendlyTypename_InvoiceAgent},
                {typeof(ArInvoiceRelatedMatterAgent), Strings.FriendlyTypename_ArInvoiceRelatedMatterAgent},
                
                {typeof(TimeActivityAgent), Strings.FriendlyTypename_TimeActivityAgent},
                {typeof(ExpenseActivityAgent), Strings.FriendlyTypename_ExpenseActivityAgent},
                {typeof(FeeActivityAgent), Strings.FriendlyTypename_FeeActivityAgent},

                {typeof(DocumentFolderAgent), Strings.FriendlyTypename_DocumentFolderAgent},
                {typeof(DocumentFileAgent), Strings.FriendlyTypename_DocumentFileAgent},
                
                {typeof(CommunicationRelatedDocumentFileAgent), Strings.FriendlyTypename_CommunicationRelatedDocumentFileAgent},
                {typeof(CommunicationRelatedMatterAgent), Strings.FriendlyTypename_CommunicationRelatedMatterAgent},
                {typeof(CommunicationParticipatingContactAgent), Strings.FriendlyTypename_CommunicationParticipatingContactAgent},
                {typeof(CommunicationParticipatingUserAgent), Strings.FriendlyTypename_CommunicationParticipatingUserAgent},
                
                {typeof(CalendarEntryRelatedMatterAgent), Strings.FriendlyTypename_CalendarEntryRelatedMatterAgent},
                {typeof(CalendarEntryRelatedCalendarEntryCategoryAgent), Strings.FriendlyTypename_CalendarEntryRelatedCalendarEntryCategoryAgent},
                {typeof(CalendarEntryParticipatingContactAgent), Strings.FriendlyTypename_CalendarEntryParticipatingContactAgent},
                {typeof(CalendarEntryParticipatingUserAgent), Strings.FriendlyTypename_CalendarEntryParticipatingUserAgent},
                
            };
        }
    }
}
