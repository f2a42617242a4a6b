/*
 * Turns each cached defendant contact reference into at most one frame, which links the
 * reference's contact to the defendant contact category. GetItemsAsync gives the injected cache to
 * the base agent as its item source. ConvertItemAsync yields the link frame only when its include
 * flag is enabled, so with the flag off a reference produces nothing.
 */
namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactCategoryParticipatingContact_Defendant
	: global::UniversalMigrator.Extract.CasePeerDb.Agents.Agent<Legacy.ContactReference_Defendant,
		global::UniversalMigrator.Agents.Include_Any>
{
	public required global::UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact
		Include_ContactCategoryParticipatingContact
	{
		protected get;
		init;
	}

	/// <summary>
	/// GetItemsAsync returns this cache as it is, and the required init means a value is set when
	/// the agent is constructed.
	/// </summary>
	public required Legacy.DefendantContactReferenceCache Cache
	{
		protected get;
		init;
	}

	protected override async global::System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.ContactReference_Defendant Input,
		global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var Category = ContactCategory_Defendant;
		// The frame id is derived from the reference's own Id together with the category, not from
		// the contact id.
		var IdBase = global::UniversalMigrator.Storage.Frame.AggregateId($"{Input.Id}", Category);

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
			yield return global::UniversalMigrator.Storage.FrameExtensions.Create(new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.ContactCategoryParticipatingEntityPacket>
			{
				// The participant is a contact packet keyed by the reference's ContactId, and both
				// timestamps come from the reference row itself.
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
	}

	protected override global::System.Collections.Generic.IAsyncEnumerable<Legacy.ContactReference_Defendant>
		GetItemsAsync(
			global::System.Threading.CancellationToken Token)
		=> Cache;
}
