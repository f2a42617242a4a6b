/*
 * Fetches the groups one user belongs to. GetAllAsync builds the user-group URL with UserId as the
 * id parameter, sends an authenticated GET that accepts JSON through the client's default sender,
 * and maps each raw item into a UserGroupJson pairing the user id with the group's id and name.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Data;

namespace UniversalMigrator.Connectivity.DocuWare
{
	public class UserGroupEndpoint : UniversalMigrator.Connectivity.DocuWare.Endpoint<UserGroupJson>,
		IGetAllEndpoint<UserGroupJson>
    {
		public required string UserId { get; init; }

        public async Task<ImmutableArray<UserGroupJson>?> GetAllAsync(CancellationToken Token)
		{
			string URL =ApiClient.Shard.WebHost.AbsoluteUri(v7.Paths.UserGroup, new ValueTuple<string, string>(v7.Params.Id, UserId));

			IHttpRequestMessageBuilder RequestBuilder = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL)
				.AcceptJson();

			ItemListResponseJson<UserGroupJsonRaw?>? ResponseJson;
			ResponseJson = await AcceptJsonAsync<ItemListResponseJson<UserGroupJsonRaw?>?>(ApiClient.DefaultSender,RequestBuilder,Token).DefaultAwait();
			// A null response or null Item list yields an empty array, not null; raw extension
			// data is copied so unmapped JSON fields survive, while Active is dropped.
			ImmutableArray<UserGroupJson> Result = (ResponseJson
				?.Item)
				.EmptyIfNull()
				.Select(x => new { x, Result = new UserGroupJson() { UserId = UserId, GroupId = x.Id, GroupName = x.Name, JsonExtensionData = x.JsonExtensionData }})
				.Select(x => x.Result)
				.ToImmutableArray()
				;

			return Result;
		}

    }
}
