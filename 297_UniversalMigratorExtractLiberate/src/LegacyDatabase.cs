/*
 * Registers with the base database class the list reader of every record type this extract reads,
 * from clients and contacts through documents, matters, time activities and users.
 */
namespace UniversalMigrator.Extract.Liberate;

/// <summary>
/// The Liberate database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry hands one record type's static ListAsync to the collection's Add as a method
	/// group. The collection is rebuilt on each call, and a type left out gets no reader from this
	/// class.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Client.ListAsync },
		{ ClientSource.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactCategoryParticipant.ListAsync },
		{ ContactItemAddress.ListAsync },
		{ ContactPostalAddress.ListAsync },
		{ Country.ListAsync },
		{ County.ListAsync },
		{ DocumentCategoryAssignment.ListAsync },
		{ DocumentCategory_Custom.ListAsync },
		{ DocumentCategory_Standard.ListAsync },
		{ DocumentVersion.ListAsync },
		{ DocumentVersionEntry.ListAsync },
		{ FeeEarner.ListAsync },
		{ ItemAddressType.ListAsync },
		{ Matter.ListAsync },
		{ MatterCustomFieldDefinition.ListAsync },
		{ TimeActivityDraft.ListAsync },
		{ TimeActivityDraftStage.ListAsync },
		{ TimeActivityFinal.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
		{ UserCategoryParticipant.ListAsync },
		{ MatterCustomFieldValue.ListAsync },
		{ MatterStage.ListAsync },
		{ PostalAddress.ListAsync },
		{ PostalAddressType.ListAsync },
		{ PracticeArea.ListAsync },
	};
}
