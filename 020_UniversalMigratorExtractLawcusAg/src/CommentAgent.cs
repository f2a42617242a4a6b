/*
 * Turns each comment from the cached API query into a note attached to its matter, only while
 * matter-note extraction is enabled. The note id joins the comment record type with the comment
 * id.
 */
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Common.Lawcus.Agents;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

using UniversalMigrator.Agents;

internal class CommentAgent : Agent<
	CommentJson,
	Include_Any>
{
	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required CommentApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CommentJson Input, QueryExtractorInputContext InputContext)
	{
		// Prefixing with the record type keeps note ids apart from ids of other record kinds that
		// share the same numbers.
		var Id = UniversalMigrator.Storage.Frame.AggregateId(
			RecordTypes.Comment.ToStorageLine(),
			$"{Input.Id}");
		var Matter_Id = $"{Input.Matter_Id}";
		var User_Id = $"{Input.User_Id}";
		var Subject = Input.Subject.Coalesce();
		var Date = Input.Created_At;

		// The single-pass loop lets the subtype check leave through break, yielding no note for
		// that comment.
		while (true)
		{
			if (Include_MatterNote.IsEnabled())
			{
				if (!Input.Subtype.AsText().Equals(new[] { "Conversation" }))
					break;

				var Frame = new UniversalMigrator.Storage.Frame<NotePacket>();

				Frame.Original.Id = Id;

				Frame.Original.Subject = Subject;
				Frame.Original.Description = TextMember.FromHtml(
					Input.Body);

				// The note's parent points at the matter table, tying each note to the comment's
				// matter.
				Frame.Original.Parent = PolymorphicIds.From(
					Matter_Id, MigrationDbContextTables.MatterPacket);

				Frame.Original.Created.At = Date;
				Frame.Original.Created.By = PolymorphicIds.FromUser(User_Id);

				Frame.Source.Content = Serialize(Input);

				yield return Frame.Create();
			}

			break;
		}
	}

	protected override IAsyncEnumerable<CommentJson> GetItemsAsync(
		CancellationToken Token)
	{
		return Cache;
	}
}
