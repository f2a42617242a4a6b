/*
 * Supplies the source database of the InsZoom extract by overriding GetSources of
 * LegacyDatabaseBase. It fills a LegacyDatabaseInvokers with the ListAsync member of every legacy
 * record type, which the using here brings in from the Legacy namespace, and returns that set.
 * Each Add receives ListAsync with no call parentheses, so no rows are listed while the set is
 * built; listing happens only when something later invokes an entry.
 */
using UniversalMigrator.Extract.InsZoom.Legacy;

namespace UniversalMigrator.Extract.InsZoom
{
	/// <summary>
	/// Source database for the extract: one list call per record type, which the agents and caches
	/// read through ListAsync.
	/// </summary>
	internal class LegacyDatabase : LegacyDatabaseBase
	{
		/// <summary>
		/// Builds a new set on every call, with the record types added in alphabetical order of
		/// their names; a record type left out of this list has no list call registered here.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			LegacyDatabaseInvokers x = new LegacyDatabaseInvokers();

			x.Add(Communication.ListAsync);
			x.Add(CommunicationAccounting.ListAsync);
			x.Add(Company.ListAsync);
			x.Add(Contact.ListAsync);
			x.Add(ContactCustomValue.ListAsync);
			x.Add(ContactPreferredLanguage.ListAsync);
			x.Add(ContactPreferredLanguagePreset.ListAsync);
			x.Add(ContactReferralSourcePreset.ListAsync);
			x.Add(ContactRelatedContact.ListAsync);
			x.Add(ContactRelatedHousehold.ListAsync);
			x.Add(ContactRelatedSponsor.ListAsync);
			x.Add(ContactRelatedUser.ListAsync);
			x.Add(Document.ListAsync);
			x.Add(DocumentCategory.ListAsync);
			x.Add(DocumentImage.ListAsync);
			x.Add(FirmSetup.ListAsync);
			x.Add(Intake.ListAsync);
			x.Add(MaritalStatusPreset.ListAsync);
			x.Add(Matter.ListAsync);
			x.Add(MatterCommunication.ListAsync);
			x.Add(MatterRelatedApplicant.ListAsync);
			x.Add(MatterRelatedCompany.ListAsync);
			x.Add(MatterRelatedManager.ListAsync);
			x.Add(MatterStage.ListAsync);
			x.Add(MatterTaskEntry.ListAsync);
			x.Add(NoteItem.ListAsync);
			x.Add(Office.ListAsync);
			x.Add(PetitionTypePreset.ListAsync);
			x.Add(ReceiptStatusPreset.ListAsync);
			x.Add(StudentTypePreset.ListAsync);
			x.Add(TaskEntry.ListAsync);
			x.Add(User.ListAsync);
			x.Add(UserCategory.ListAsync);

			return x;
		}
	}
}
