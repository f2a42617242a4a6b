/*
 * Gives each extraction agent type a readable label for output, such as "Invoices" or "Job
 * discovery". Agent types left out of this table get no entry from it.
 */
using UniversalMigrator.Extract.LeapDesktop.Agents;
namespace UniversalMigrator.Extract.LeapDesktop;
internal class Localizer
    : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        // Dictionary.Add throws on a duplicate key, so each type can be listed only once.
        var Results = new Dictionary<Type, string>();
        Results.Add(typeof(ApiClientAuthenticationAgent), "API authentication");
        Results.Add(typeof(UserAuthenticationAgent), "User authentication");
        Results.Add(typeof(ApiClientInfoAgent), "Job discovery");
        Results.Add(typeof(ActivityAgent), "Activities");
        Results.Add(typeof(ExpenseActivityAgent), "Expenses");
        Results.Add(typeof(InvoiceAgent), "Invoices");
        Results.Add(typeof(CalendarEntryAgent_Appointments), "Appointments");
        Results.Add(typeof(CalendarEntryAgent_CriticalDates), "Critical dates");
        Results.Add(typeof(CardContactAgent), "Card contacts");
        Results.Add(typeof(CardContactNoteAgent), "Card contact notes");
        Results.Add(typeof(CardContactRelationshipAgent), "Card contact relationships");
        Results.Add(typeof(PersonContactAgent), "Person contacts");
        Results.Add(typeof(PersonContactNoteAgent), "Person contact notes");
        Results.Add(typeof(DocumentContentAgent), "Document contents");
        Results.Add(typeof(MatterAgent), "Matters");
        Results.Add(typeof(MatterOriginatingUserAgent), "Matter originating users");
        Results.Add(typeof(MatterParticipatingContactAgent), "Matter participating contacts");
        Results.Add(typeof(PracticeAreaAgent_FromMatterCategories), "Practice areas by matter category");
        Results.Add(typeof(PracticeAreaAgent_FromMatterTypes), "Practice areas by matter type");
        Results.Add(typeof(TaskEntryAgent), "Tasks");
        Results.Add(typeof(UserAgent), "Users");
        return Results;
    }
}
