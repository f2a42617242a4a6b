using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each stored text becomes a text snippet under its reference code (the snippet has no subject of
/// its own).
/// </summary>
internal class TextSnippetAgent : Agent<TextSnippet, Include_TextSnippet>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippet Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<TextSnippetPacket>
		{
			Original =
			{
				Id = Input.Id,
				ReferenceCode = Input.ReferenceCode,
				Description = Input.Description,
			},
		}.Create();
	}
}
