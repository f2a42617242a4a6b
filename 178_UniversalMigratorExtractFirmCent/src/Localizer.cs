/*
 * Maps each extraction agent type to the plural noun that output uses for that agent's records,
 * overriding the base OutputLocalizer's name table.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.FirmCentral;
using UniversalMigrator.Extract.FirmCentral.Agents;

namespace UniversalMigrator.Extract.FirmCentral
{
    internal class Localizer : OutputLocalizer
    {
        protected override IDictionary<System.Type, string> CreateFriendlyTypeNames()
        {
            // A new dictionary is built on every call. Keys are exact Type objects, so each agent
            // class needs its own row. A repeated key would make the collection initializer throw
            // ArgumentException.
            return new Dictionary<System.Type, string>()
            {
                {typeof(ExpenseActivityAgent), "financial transactions"},
                {typeof(TimeActivityAgent), "time entries"},
                {typeof(CalendarEntryAgent), "events"},
                {typeof(InvoiceAgent), "bills"},
                {typeof(MatterAgent), "matters"},
                {typeof(MatterNoteAgent), "notes"},
                {typeof(MatterParticipatingContactAgent), "participating contacts"},
                {typeof(TrustBalanceAgent), "trust balances"},
                {typeof(PracticeAreaAgent), "categories"},
                {typeof(TaskEntryAgent), "tasks"},
                {typeof(UserAgent), "users"},
            };
        }
    }
}
