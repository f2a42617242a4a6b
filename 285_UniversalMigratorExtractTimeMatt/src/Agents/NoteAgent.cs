/*
 * Converts each legacy note into at most one note packet. The packet is attached to a matter when
 * the note has a matter id, and to a contact otherwise, and each path is gated by its own include
 * switch. Subjects from two automatic sources are collapsed to "Automatic", timestamps are moved
 * into the target time zone, and the creator is resolved to a user id before either packet is
 * built.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

using LegacyT = Legacy.Note;
using MigrationT = Include_Any;

internal class NoteAgent : Agent<LegacyT, MigrationT>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_MatterNote  Include_MatterNote  { protected get; init; }

		protected
	override
	async IAsyncEnumerable<object> ConvertItemAsync (LegacyT Input, QueryExtractorInputContext InputContext)
	{
		var Subject  = Input.Subject;
		// Only exact matches of these two subjects are replaced, and any other subject passes
		// through unchanged.
		if	(	Subject .AsText()
					.	Equals("(Intake) From Move Down")
			||	Subject .AsText()
					.	Equals("(Automatic)")
		)
		{	Subject  = "Automatic";		}

		var CreatedAt   = Input.Created_At_Local .WithTimeZone(TargetTimeZone.Value);
		var    UpdatedAt   = Input.Updated_At_Local .WithTimeZone(TargetTimeZone.Value);


		var CreatedId   = UserNameOrInitials_to_Id(Input.Created_By, Input.Staff.Coalesce());

		// A blank matter id sends the note to the contact branch, so a note that has both ids set
		// is attached only to its matter.
		if	(	Input.MatterId.IsNotBlank()	)
		{
			if	(	Include_MatterNote.IsEnabled(false)	)
			{
				yield return	new Frame<NotePacket>()
								{
									Original =
									{
										Id          = Input.Id,
										Subject     = Subject,
										Description = Input.Body.FromText(),
										Date        = Input.Date,
										Parent      = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
										Created     = { At = CreatedAt, By = PolymorphicIds.FromUser(CreatedId) },
										Updated     = { At = UpdatedAt },
									}
								}.Create();
			}
		}
		else
		{
			// If the contact switch is off, a note without a matter yields no packet at all.
			if	(	Include_ContactNote.IsEnabled(false)	)
			{
				yield return	new Frame<NotePacket>()
								{
									Original =
									{
										Id          = Input.Id,
										Subject     = Subject,
										Description = Input.Body.FromText(),
										Date        = Input.Date,
										Parent      = PolymorphicIds.FromContact(Input.ContactId),
										Created     = { At = CreatedAt, By = PolymorphicIds.FromUser(CreatedId) },
										Updated     = { At = UpdatedAt },
									}
								}.Create();
			}
		}
	}
}
