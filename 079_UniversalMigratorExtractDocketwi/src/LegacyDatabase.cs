/*
 * Builds the table that pairs each legacy record type with the static ListAsync method that reads
 * it. The base class asks for this table through GetSources, and Agent.GetItemsAsync reaches these
 * readers by calling LegacyDb.ListAsync<TData> with an agent's record type.
 */
using UniversalMigrator.Extract.Docketwise.Legacy;

namespace UniversalMigrator.Extract.Docketwise
{
	/// <summary>
	/// Agents receive this database through their required LegacyDb property.
	/// </summary>
	internal class LegacyDatabase
		: LegacyDatabaseBase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each Add keys a reader by its generic type argument, so adding a new legacy record
			// type here is what makes it listable by type.
			var Result = new LegacyDatabaseInvokers();
			Result.Add<Assignee>(Assignee.ListAsync);
			Result.Add<Calendar>(Calendar.ListAsync);
			Result.Add<CalendarEntry>(CalendarEntry.ListAsync);
			Result.Add<Communication>(Communication.ListAsync);
			Result.Add<Contact>(Contact.ListAsync);
			Result.Add<ContactRelationship>(ContactRelationship.ListAsync);
			Result.Add<Country>(Country.ListAsync);
			Result.Add<DocumentFile>(DocumentFile.ListAsync);
			Result.Add<DocumentFolder>(DocumentFolder.ListAsync);
			Result.Add<ExpenseActivity>(ExpenseActivity.ListAsync);
			Result.Add<Invoice>(Invoice.ListAsync);
			Result.Add<Matter>(Matter.ListAsync);
			Result.Add<MatterStage>(MatterStage.ListAsync);
			Result.Add<Note>(Note.ListAsync);
			Result.Add<Office>(Office.ListAsync);
			Result.Add<PhoneAddress>(PhoneAddress.ListAsync);
			Result.Add<PostalAddress>(PostalAddress.ListAsync);
			Result.Add<PracticeArea>(PracticeArea.ListAsync);
			Result.Add<Race>(Race.ListAsync);
			Result.Add<TaskEntry>(TaskEntry.ListAsync);
			Result.Add<TimeActivity>(TimeActivity.ListAsync);
			Result.Add<UscisFieldOffice>(UscisFieldOffice.ListAsync);
			Result.Add<UscisServiceCenter>(UscisServiceCenter.ListAsync);
			Result.Add<User>(User.ListAsync);
			Result.Add<UserProfile>(UserProfile.ListAsync);
			return Result;
		}
	}
}
