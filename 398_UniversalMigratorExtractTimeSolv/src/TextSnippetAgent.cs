/*
 * Turns each abbreviation record from the injected query into up to two frames, a text snippet
 * packet and a packet assigning that snippet to a user, each behind its own include flag.
 * GetItemsAsync streams the records and ConvertItemAsync yields the frames for each one.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class TextSnippetAgent : Agent<AbbreviationJson, Include_Any>
{
	public required Include_TextSnippet Include_TextSnippet { protected get; init; }

	public required Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { protected get; init; }

	public required AbbreviationApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AbbreviationJson Input, QueryExtractorInputContext InputContext)
	{
		// Formatted once and reused, so the assignment's TextSnippet reference always equals the
		// snippet packet's Id.
		string id = $"{Input.Id}";
		if (FlagOptions.IsEnabled(this.Include_TextSnippet))
		{
			Frame<TextSnippetPacket> value = new()
			{
				Original =
				{
					Status = GetPacketStatus(Input.IsActive),
					Id = id,
					ReferenceCode = Input.Code.Coalesce(),
					Description = Input.Description.Coalesce()
				},
				Source = { Content = Serialize(Input) }
			};
			// Metadata from the source record is attached before the frame is created.
			Frame<TextSnippetPacket> resource = value.WithMeta(Input).Create();
			yield return resource;
		}
		if (FlagOptions.IsEnabled(this.Include_TextSnippetAssignedToUser))
		{
			// Built even when the snippet packet is switched off; the assignee is the record's
			// FirmUserId wrapped as a user id.
			Frame<TextSnippetAssignedToEntityPacket> value2 = new()
			{
				Original = 
				{
					Id = id,
					TextSnippet = { Id = id },
					AssignedTo = PolymorphicIds.FromUser($"{Input.FirmUserId}")
				}
			};
			Frame<TextSnippetAssignedToEntityPacket> resource2 = value2.CreateIfValid();
			yield return resource2;
		}
	}

	protected override IAsyncEnumerable<AbbreviationJson> GetItemsAsync(CancellationToken Token)
	{
		// The query object itself is the async sequence of records.
		return this.Cache;
	}
}
