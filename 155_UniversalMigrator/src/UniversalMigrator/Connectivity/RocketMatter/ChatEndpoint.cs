/*
 * Reads chat data for a matter from the remote API: one method fetches the matter's channel,
 * another streams its chat entries page by page. Both public methods send nothing and return
 * nothing when the matter id is null. Each request goes through a private helper that posts the
 * given body with ApiClient.SendResponseAsync, passing true as the throw flag, and returns the
 * response's Data or null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class ChatEndpoint : Endpoint
{
	public async Task<ChannelJson?> GetChannelByMatterIdAsync(long? MatterId, CancellationToken Token = default)
	{
		ChannelJson? channel = null;
		// A null MatterId returns null without any request.
		if (MatterId is { } matterId)
		{
			channel = await GetChannelAsync(new Dictionary<string, object>
			{
				[a.bo.arv()] = matterId
			}, Token).DefaultAwait();
		}

		return channel;
	}

	/// <summary>
	/// <b>Description:</b> Gets channel
	/// </summary>
	/// <param name="Content"> See <see cref="GetChannelByMatterIdAsync"/> and other calls of this method </param>
	private async Task<ChannelJson?> GetChannelAsync(object? Content, CancellationToken Token = default)
	{
		var response = await ApiClient.SendResponseAsync<ChannelResponseJson>(HttpMethod.Post, a.bo.aru(), Content, true, Token).DefaultAwait();
		return response?.Data;
	}

	/// <summary>
	/// <b>Description:</b> Gets chat
	/// </summary>
	/// <param name="MatterId">Matter whose chat is listed; <c>NULL</c> returns nothing</param>
	[SuppressMessage("Utilities", "CheckNamespace")]
	public async IAsyncEnumerable<ChatJson> ListChatAsync(long? MatterId, CancellationToken Token = default)
	{
		if (MatterId is { } matterId)
		{
			var total = 0;
			var ids = new HashSet<string>();
			// The date sent with the first request is set far ahead; after each page it moves back
			// to the oldest Date in that page.
			var date = new DateTime(2100, 1, 1);
			var hasNew = true;
			while (hasNew)
			{
				hasNew = false;
				
				var content = new Dictionary<string, object?>
				{
					[a.bo.arv()] = matterId,
					[a.bo.arx()] = a.bo.ary(),
					[a.bo.arz()] = date
				};
				var chats = await GetChatAsync(content, Token).DefaultAwait();
				var added = 0;
				foreach (var line in chats.EmptyIfNull())
				{
					// Entries are matched by Id across all pages, so an entry returned again, such
					// as one at the cursor date, is yielded only once.
					if (!ids.Add(line.Id))
						continue;
					
					yield return line; 
					added++;
					total++;
				}

				var minDate = chats.EmptyIfNull().Select(x => x?.Date).SkipNulls().Min();
				// Paging goes on only when the page had a dated entry and added an unseen one, so
				// a page of repeats ends the loop instead of asking for the same date forever.
				// Example: new entries dated 10:00, 09:30 and 09:00 make 09:00 the next cursor.
				if (minDate is { } nextDate && added > 0)
				{
					hasNew = true;
					date = nextDate;
				}

				chats = null;
			}
		}
	}

	/// <summary>
	/// <b>Description:</b> Gets chat
	/// </summary>
	/// <param name="Content"> See <see cref="ListChatAsync"/> and other calls of this method </param>
	private async Task<ImmutableArray<ChatJson>?> GetChatAsync(object? Content, CancellationToken Token = default)
	{
		var response = await ApiClient.SendResponseAsync<ChatResponseJson>(HttpMethod.Post, a.bo.arw(), Content, true, Token).DefaultAwait();
		return response?.Data;
	}
}
