/*
 * Turns one legacy document group into a document category packet, but only while the document
 * category include setting is enabled.
 */
namespace UniversalMigrator.Extract.Fentenia.Agents;

#pragma warning disable CA1812

internal class DocumentCategoryAgent : Agent<Legacy.DocumentGroup, Include_Any>
{
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	public required DocumentGroupLexiconCache Lexicons { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.DocumentGroup Input, QueryExtractorInputContext InputContext)
	{
		var id = $"{Input.Id}";

		if (Include_DocumentCategory.IsEnabled())
		{
			// Blank subjects among the group's lexicon entries are dropped, and Coalesce reduces
			// the rest to one subject.
			var subject = Lexicons.ByIds[Input.Id]
				.Select(x => x.Subject)
				.WhereIsNotBlank()
				.Coalesce();

			Frame<Storage.DocumentCategoryPacket> output = new()
			{
				Original = new()
				{
					Id = id,
					Subject = subject,
				}
			};

			// A null result from Create is skipped rather than yielded.
			if (FrameExtensions.Create(output) is {} created)
			{
				yield return created;
			}
		}
	}
}
