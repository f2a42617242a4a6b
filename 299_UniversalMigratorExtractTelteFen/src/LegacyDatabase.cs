/*
 * Registers every legacy table this extractor can read. The override hands its base class a
 * LegacyDatabaseInvokers that holds 66 entries, one per table. Each entry pairs a record type from
 * the Legacy namespace with that type's static ListAsync method, passed as a method group. The
 * method builds the whole set afresh on each call and caches nothing. Adding or dropping a table
 * means adding or removing one Add line here and keeping the class summary's count in step.
 */
using UniversalMigrator.Extract.TelteFen.Legacy;

namespace UniversalMigrator.Extract.TelteFen
{
	/// <summary>
	/// Represents a collection of 66 legacy tables.
	/// </summary>
	class LegacyDatabase : LegacyDatabaseBase
	{
		/// <summary>
		/// Builds and returns a new, fully populated invoker collection, so every caller gets its
		/// own instance, independent of earlier calls.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// The collection starts empty. It is filled only by the Add calls below before it is
			// returned.
			var sources = new LegacyDatabaseInvokers();
			// In each entry, the type argument and the method group name the same record type. A
			// new table should follow that pattern so each record type is tied to its own listing
			// method.
			sources.Add<ActivityTemplate>(ActivityTemplate.ListAsync);
			sources.Add<CalendarEntry>(CalendarEntry.ListAsync);
			sources.Add<Company>(Company.ListAsync);
			sources.Add<NoteCategory>(NoteCategory.ListAsync);
			sources.Add<CommunicationEmail>(CommunicationEmail.ListAsync);
			sources.Add<CommunicationSms>(CommunicationSms.ListAsync);
			sources.Add<ContactCategory>(ContactCategory.ListAsync);
			sources.Add<ContactEmailUrl>(ContactEmailUrl.ListAsync);
			sources.Add<ContactMatterNote>(ContactMatterNote.ListAsync);
			sources.Add<ContactMatterNoteType>(ContactMatterNoteType.ListAsync);
			sources.Add<ContactPhoneNumber>(ContactPhoneNumber.ListAsync);
			sources.Add<ContactPhoneNumberType>(ContactPhoneNumberType.ListAsync);
			sources.Add<ContactPostal>(ContactPostal.ListAsync);
			sources.Add<DocumentCategory>(DocumentCategory.ListAsync);
			sources.Add<Document>(Document.ListAsync);
			sources.Add<ExpenseActivity>(ExpenseActivity.ListAsync);
			sources.Add<ExpenseActivityTemplate>(ExpenseActivityTemplate.ListAsync);
			sources.Add<Incident>(Incident.ListAsync);
			// Matter comes first, then its stages, notes and participating users. The long run of
			// MatterRelated tables follows after them.
			sources.Add<Matter>(Matter.ListAsync);
			sources.Add<MatterStage>(MatterStage.ListAsync);
			sources.Add<MatterNote>(MatterNote.ListAsync);
			sources.Add<MatterParticipatingUser>(MatterParticipatingUser.ListAsync);
			sources.Add<MatterPoliceReport>(MatterPoliceReport.ListAsync);
			sources.Add<MatterRelatedAttorney>(MatterRelatedAttorney.ListAsync);
			sources.Add<MatterRelatedCaseContactOther>(MatterRelatedCaseContactOther.ListAsync);
			sources.Add<MatterRelatedCaseStaff>(MatterRelatedCaseStaff.ListAsync);
			sources.Add<MatterRelatedCaseWitness>(MatterRelatedCaseWitness.ListAsync);
			sources.Add<MatterRelatedCoCounsel>(MatterRelatedCoCounsel.ListAsync);
			sources.Add<MatterRelatedContact>(MatterRelatedContact.ListAsync);
			sources.Add<MatterRelatedContactOther>(MatterRelatedContactOther.ListAsync);
			sources.Add<MatterRelatedCourt>(MatterRelatedCourt.ListAsync);
			sources.Add<MatterRelatedDeceasedDefendant>(MatterRelatedDeceasedDefendant.ListAsync);
			sources.Add<MatterRelatedDefendant>(MatterRelatedDefendant.ListAsync);
			sources.Add<MatterRelatedDispursement>(MatterRelatedDispursement.ListAsync);
			sources.Add<MatterRelatedDistributee>(MatterRelatedDistributee.ListAsync);
			sources.Add<MatterRelatedDoctor>(MatterRelatedDoctor.ListAsync);
			sources.Add<MatterRelatedExpertContact>(MatterRelatedExpertContact.ListAsync);
			sources.Add<MatterRelatedHospital>(MatterRelatedHospital.ListAsync);
			sources.Add<MatterRelatedInsuranceCompany>(MatterRelatedInsuranceCompany.ListAsync);
			sources.Add<MatterRelatedLienor>(MatterRelatedLienor.ListAsync);
			sources.Add<MatterRelatedOtherProvider>(MatterRelatedOtherProvider.ListAsync);
			sources.Add<MatterRelatedOtherReferral>(MatterRelatedOtherReferral.ListAsync);
			sources.Add<MatterRelatedPaidAdvert>(MatterRelatedPaidAdvert.ListAsync);
			sources.Add<MatterRelatedPlaintiff>(MatterRelatedPlaintiff.ListAsync);
			sources.Add<MatterRelatedPlaintiffAttorney>(MatterRelatedPlaintiffAttorney.ListAsync);
			sources.Add<MatterRelatedPlaintiffDead>(MatterRelatedPlaintiffDead.ListAsync);
			sources.Add<MatterRelatedPlaintiffOther>(MatterRelatedPlaintiffOther.ListAsync);
			sources.Add<MatterRelatedWitness>(MatterRelatedWitness.ListAsync);
			// Office, the practice-area tables and Person follow the matter-related tables. The
			// list keeps no alphabetical or other sorted order.
			sources.Add<Office>(Office.ListAsync);
			// PracticeArea2 and PracticeArea3 are added before PracticeArea1. Anyone reordering
			// should not assume the numbers match the order of registration.
			sources.Add<PracticeArea2>(PracticeArea2.ListAsync);
			sources.Add<PracticeArea3>(PracticeArea3.ListAsync);
			sources.Add<PracticeArea1>(PracticeArea1.ListAsync);
			sources.Add<Person>(Person.ListAsync);
			// The Preset tables, for states and vehicle body types, makes and models, are
			// registered together in one block.
			sources.Add<PresetState>(PresetState.ListAsync);
			sources.Add<PresetVehicleBodyType>(PresetVehicleBodyType.ListAsync);
			sources.Add<PresetVehicleMake>(PresetVehicleMake.ListAsync);
			sources.Add<PresetVehicleModel>(PresetVehicleModel.ListAsync);
			sources.Add<StatuteOfLimitation>(StatuteOfLimitation.ListAsync);
			sources.Add<TaskEntryStandard>(TaskEntryStandard.ListAsync);
			sources.Add<TaskEntryCritical>(TaskEntryCritical.ListAsync);
			sources.Add<TaskEntryStandardCategory>(TaskEntryStandardCategory.ListAsync);
			sources.Add<TaskEntryCriticalCategory>(TaskEntryCriticalCategory.ListAsync);
			sources.Add<TimeActivity>(TimeActivity.ListAsync);
			sources.Add<User>(User.ListAsync);
			sources.Add<Vehicle>(Vehicle.ListAsync);
			// ParticipantRole is the last of the 66 registrations and is added after Vehicle.
			sources.Add<ParticipantRole>(ParticipantRole.ListAsync);
			// The caller receives the collection only after all 66 Add calls have run.
			return sources;
		}
	}
}
