/*
 * Turns each client note from the injected query into a single note frame when the note include is
 * enabled. The frame links the note to its client's contact and to the employee as creator.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents;

using Common.Bill4Time;
using Connectivity.Bill4Time;
using UniversalMigrator.Agents;
using Storage;

/// <summary>Transforms client notes to packets.</summary>
internal class ClientNoteAgent : Agent<ClientNoteJson, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required ClientNoteApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientNoteJson Input, QueryExtractorInputContext InputContext)
	{
		// Built from the shared name of ClientNoteContactApiCache and the note id in text form,
		// not from ClientContactId.
		var Id = Frame.AggregateId(ClientNoteContactApiCache.SharedName, $"{Input.Id}");

		if (Include_ContactNote.IsEnabled(false))
		{
			// Parent uses the same ClientContactId mapping as ClientAgent, so the note attaches to
			// the contact built there. The employee id becomes the creating user.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Text),
					Date = Input.Date,
					Parent = PolymorphicIds.FromContact(ClientContactId(Input.ClientId)),
					Created =
					{
						By = PolymorphicIds.FromUser($"{Input.EmployeeId}"),
					},
				},
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<ClientNoteJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
