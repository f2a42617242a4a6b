/*
 * Supplies the base class with the whole set of legacy record readers by overriding GetSources.
 * Each entry is a method group, so a record type's static ListAsync is handed over, not called,
 * and runs only when the base invokes it. The record types come from the Legacy namespace imported
 * here.
 */
using UniversalMigrator.Extract.CasePeerDb.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb;

/// <summary>
/// The legacy sources of the CasePeer database extract: one list call per record kind, which the
/// agents and caches read through ListAsync.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// A new LegacyDatabaseInvokers is built on every call. Collection-initializer syntax calls its
	/// Add once per brace pair, in the listed order. A record kind gets a source here only through
	/// its own { Type.ListAsync } line, so adding a kind means adding one such line.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources()
		=> new LegacyDatabaseInvokers
		{
			{ CalendarEntry.ListAsync },
			{ Client.ListAsync },
			{ ClientHealthInsurance.ListAsync },
			{ Contact.ListAsync },
			{ ContactReference_Clerk.ListAsync },
			{ ContactReference_CourtHouse.ListAsync },
			{ ContactReference_Defendant.ListAsync },
			{ ContactReference_ExpertWitness.ListAsync },
			{ ContactReference_Judge.ListAsync },
			{ ContactReference_Mediator.ListAsync },
			{ ContactRelatedContact_Adjuster.ListAsync },
			{ ContactType.ListAsync },
			{ DefendantInsurance.ListAsync },
			{ EmailAddressData.ListAsync },
			{ EmailAddressToContact.ListAsync },
			{ EmailMessage.ListAsync },
			{ Insurance.ListAsync },
			{ Matter.ListAsync },
			{ MatterNote.ListAsync },
			{ MatterParticipatingContact_Defendant.ListAsync },
			{ MatterParticipatingContact_ExpertWitness.ListAsync },
			{ MatterParticipatingContact_LitigationTab.ListAsync },
			{ MatterParticipatingContact_OtherParty.ListAsync },
			{ MatterParticipatingContact_OtherPlaintiff.ListAsync },
			{ MatterParticipatingContact_Witness.ListAsync },
			{ PhoneData.ListAsync },
			{ PhoneToContact.ListAsync },
			{ PlaintiffInsurance.ListAsync },
			{ PostalAddress.ListAsync },
			{ PostalAddressToContact.ListAsync },
			{ TaskEntry.ListAsync },
			{ User.ListAsync },
			{ WebsiteAddressData.ListAsync },
			{ WebsiteAddressToContact.ListAsync },
		};
}
