/*
 * Registers one listing method per legacy record type, so LegacyDatabaseBase can answer
 * ListAsync<T> calls such as Agent.GetItemsAsync.
 */
using System.Data.Common;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus
{
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        protected override LegacyDatabaseInvokers GetSources()
        {
            // Twelve record types are registered, including Email and Payment, which no agent in
            // the engine's phase names directly. A new agent's TData must be added here before it
            // can list rows.
            LegacyDatabaseInvokers result = [];
            result.Add<CalendarEntry>(CalendarEntry.ListAsync);
            result.Add<Contact>(Contact.ListAsync);
            result.Add<ContactEmail>(ContactEmail.ListAsync);
            result.Add<Email>(Email.ListAsync);
            result.Add<ExpenseEntry>(ExpenseEntry.ListAsync);
            result.Add<Invoice>(Invoice.ListAsync);
            result.Add<Matter>(Matter.ListAsync);
            result.Add<MatterParticipatingContact>(MatterParticipatingContact.ListAsync);
            result.Add<Note>(Note.ListAsync);
            result.Add<Payment>(Payment.ListAsync);
            result.Add<PracticeArea>(PracticeArea.ListAsync);
            result.Add<User>(User.ListAsync);
            return result;
        }
    }
}
