/*
 * Registers, for each legacy record type of this extraction, the static ListAsync method that
 * streams its rows, and returns the collection to LegacyDatabaseBase through GetSources. There are
 * fourteen registrations, and each pairs a type argument with that same type's ListAsync. A new
 * record type needs its own line here before its rows can be read.
 */
namespace UniversalMigrator.Extract.ClinicCases;

using UniversalMigrator.Extract.ClinicCases.Legacy;

internal class LegacyDatabase : LegacyDatabaseBase
{
    protected override LegacyDatabaseInvokers GetSources()
    {
        var sources = new LegacyDatabaseInvokers();
        sources.Add<ClientMatter>(ClientMatter.ListAsync);
        sources.Add<Communication>(Communication.ListAsync);
        sources.Add<CustomFieldOptions_CaseType>(CustomFieldOptions_CaseType.ListAsync);
        sources.Add<CustomFieldOptions_ClinicType>(CustomFieldOptions_ClinicType.ListAsync);
        sources.Add<CustomFieldOptions_Courts>(CustomFieldOptions_Courts.ListAsync);
        sources.Add<CustomFieldOptions_Disposition>(CustomFieldOptions_Disposition.ListAsync);
        sources.Add<DocumentFile>(DocumentFile.ListAsync);
        sources.Add<Journal>(Journal.ListAsync);
        sources.Add<MatterNote>(MatterNote.ListAsync);
        sources.Add<MatterParticipatingUsers>(MatterParticipatingUsers.ListAsync);
        sources.Add<RelatedContact>(RelatedContact.ListAsync);
        sources.Add<TaskEntry>(TaskEntry.ListAsync);
        sources.Add<TaskEntryAssignedUsers>(TaskEntryAssignedUsers.ListAsync);
        sources.Add<User>(User.ListAsync);
        return sources;
    }
}
