/*
 * Turns each fetched text snippet into one packet frame, mapping its key to the reference code and
 * its value to the description; when the text-snippet include setting is off, the snippet yields
 * nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

partial class TextSnippetAgent : Agent<TextSnippetJson, Include_Any>
{
	public required Include_TextSnippet Include_TextSnippet { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		TextSnippetJson Input,
		QueryExtractorInputContext InputContext)
	{
		// A snippet without an id gets a freshly generated ULID, so that id differs on every run.
		var id = Input.Id ?? Ulid.NewUlid().ToString();

		if (Include_TextSnippet.IsEnabled())
		{
			yield return new Frame<TextSnippetPacket>()
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.TextKey.Coalesce(),
					Description = Input.TextValue.Coalesce(),
				},
			}.Create();
		}
	}
}
