/*
 * Converts each text snippet row into a snippet packet and a packet assigning it to its user, each
 * emitted only when its include switch is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class TextSnippetAgent : Agent<TextSnippet, Include_Any>
{
	public required Include_TextSnippet Include_TextSnippet { protected get; init; }
	public required Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(TextSnippet Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var snippetId = Input.Id;

		if (Include_TextSnippet.IsEnabled())
		{
			// The abbreviation becomes the reference code and the expansion the description; every
			// snippet is marked whole-word.
			var snippet = new TextSnippetPacket
			{
				Id = snippetId,
				ReferenceCode = Input.Abbreviation,
				Description = Input.Expansion,
				WholeWord = true,
			}.Create();
			yield return snippet;
		}

		if (Include_TextSnippetAssignedToUser.IsEnabled())
		{
			// The assignment reuses the snippet id, so there is one assignment per snippet.
			var assigned = new TextSnippetAssignedToEntityPacket
			{
				Id = snippetId,
				TextSnippet = { Id = snippetId },
				AssignedTo = PolymorphicIds.FromUser(Input.UserId),
			}.CreateIfValid();
			yield return assigned;
		}
	}
}
