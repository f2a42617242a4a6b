/*
 * Turns each cached Keap note record into one note packet. GetItemsAsync streams the records
 * straight from Cache, and ConvertItemAsync maps the id, title, body, parent contact, and creation
 * and update stamps, and keeps the serialized source record alongside.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Extract.Keap.Agents;

/// <inheritdoc/>
internal class ContactNoteAgent : Agent<NoteJson,
	Include_ContactNote>
{
	/// <summary>
	/// Sole item source, and must be set at construction since it is required.
	/// </summary>
	public required global::UniversalMigrator.Common.Keap.Agents.JsonCache<NoteJson> Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input,
		QueryExtractorInputContext InputContext)
	{
		var contact_note_id	= $"{Input.Id}";

		var	frame	= new Frame<NotePacket>();

		frame.Original.Id			= contact_note_id;
		frame.Original.Subject		= Input.Title ?? Default.NullValue;
		frame.Original.Description	= TextMember.FromText(Input.Body);

		// The parent uses the contact id as translated by GetContactId, not the raw Contact_Id.
		frame.Original.Parent		= PolymorphicIds.FromContact(GetContactId(Input.Contact_Id));

		frame.Original.Created.At	= Input.Date_Created;
		frame.Original.Created.By	= PolymorphicIds.FromUser($"{Input.User_Id}");

		frame.Original.Updated.At	= Input.Last_Updated;
		// A null Last_Updated_By interpolates to an empty string instead of throwing.
		frame.Original.Updated.By	= PolymorphicIds.FromUser($"{Input.Last_Updated_By?.Id}");

		frame.Source.Content = Serialize(Input);

		yield return FrameExtensions.Create<NotePacket>(frame);
	}

	/// <inheritdoc/>
	protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token) => Cache;
}
