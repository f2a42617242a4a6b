/*
 * Fetches the roles assigned to one user. GetAllAsync builds the user-role URL with UserId as the
 * id parameter, sends an authenticated GET that accepts JSON, and turns each raw item into a
 * UserRoleJson pairing the user id with the role's id, name and type.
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
	public class UserRoleEndpoint : UniversalMigrator.Connectivity.DocuWare.Endpoint<UserRoleJson>,
		IGetAllEndpoint<UserRoleJson>
    {
		public required string UserId { get; init; }

        public async Task<ImmutableArray<UserRoleJson>?> GetAllAsync(CancellationToken Token)
		{
			string URL =ApiClient.Shard.WebHost.AbsoluteUri(v7.Paths.UserRole, new ValueTuple<string, string>(v7.Params.Id, UserId));

			IHttpRequestMessageBuilder RequestBuilder = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL)
				.AcceptJson();

			ItemListResponseJson<UserRoleJsonRaw?>? ResponseJson;
			ResponseJson = await AcceptJsonAsync<ItemListResponseJson<UserRoleJsonRaw?>?>(ApiClient.DefaultSender,RequestBuilder,Token).DefaultAwait();
			// A missing response or Item list gives an empty array rather than null; raw extension
			// data is copied across, while Active is not.
			ImmutableArray<UserRoleJson> Result = (ResponseJson
				?.Item)
				.EmptyIfNull()
				.Select(x => new { x, Result = new UserRoleJson() { UserId = UserId, RoleId = x.Id, RoleName = x.Name, RoleType = x.Type, JsonExtensionData = x.JsonExtensionData }})
				.Select(x => x.Result)
				.ToImmutableArray()
				;

			return Result;
		}

    }
}
