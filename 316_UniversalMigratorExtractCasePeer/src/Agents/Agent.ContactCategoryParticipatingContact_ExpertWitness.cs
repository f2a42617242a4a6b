/*
 * Turns each cached expert-witness contact reference into up to two frames. One links the contact
 * to the expert-witness category, and the other is a note on that contact built from the
 * reference's Note text. Each frame is gated by its own include flag, so a reference can yield
 * either frame, both or neither. GetItemsAsync supplies the injected cache as the items that
 * ConvertItemAsync receives.
 */
namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactCategoryParticipatingContact_ExpertWitness
	: global::UniversalMigrator.Extract.CasePeerDb.Agents.Agent<Legacy.ContactReference_ExpertWitness,
		global::UniversalMigrator.Agents.Include_Any>
{
	public required global::UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact
		Include_ContactCategoryParticipatingContact
	{
		protected get;
		init;
	}

	public required global::UniversalMigrator.Agents.Include_ContactNote Include_ContactNote
	{
		protected get;
		init;
	}

	public required Legacy.ExpertWitnessContactReferenceCache Cache
	{
		protected get;
		init;
	}

	protected override async global::System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.ContactReference_ExpertWitness Input,
		global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var Category = ContactCategory_ExpertWitness;
		// Both frames reuse this id, derived from the reference Id and the category, and they are
		// told apart only by their packet type.
		var IdBase = global::UniversalMigrator.Storage.Frame.AggregateId($"{Input.Id}", Category);

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
			yield return global::UniversalMigrator.Storage.FrameExtensions.Create(new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = IdBase,
					ContactCategory =
					{
						Id = Category,
					},
					Participant =
					{
						Type = global::UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
						Id = $"{Input.ContactId}",
					},
					Created = { At = Input.Created_At, },
					Updated = { At = Input.Updated_At, },
				},
			});

		// The note goes through CreateIfValid while the link frame goes through Create. Its parent
		// is the contact found by ContactId, not the reference row.
		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactNote))
			yield return global::UniversalMigrator.Storage.FrameExtensions.CreateIfValid(new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.NotePacket>
			{
				Original =
				{
					Id = IdBase,
					Description = global::UniversalMigrator.Storage.TextMember.FromText(Input.Note),
					Parent = global::UniversalMigrator.Storage.PolymorphicIds.FromContact($"{Input.ContactId}"),
				},
			});
	}

	protected override global::System.Collections.Generic.IAsyncEnumerable<Legacy.ContactReference_ExpertWitness>
		GetItemsAsync(
			global::System.Threading.CancellationToken Token)
		=> Cache;
}
