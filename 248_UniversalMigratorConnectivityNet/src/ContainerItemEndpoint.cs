/*
 * Updates the audit attributes of a container item through an authenticated PUT to the
 * sec_attribute resource, addressed by the request's EnvId and Version with a default cabinet_id
 * query parameter. The endpoint picks creator and updater names from the request, falling back to
 * "system", converts both timestamps with the epoch converter, and sends them as JSON.
 */
using System;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerItemSetAttributesRequest : EnvRequest
{
		public long Version { get; init; }

		public System.DateTimeOffset Created_At { get; init; }

		public System.DateTimeOffset Updated_At { get; init; }

		public string Created_By { get; init; } = string.Empty;

		public string Updated_By { get; init; } = string.Empty;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
				return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Version, nameof(Version));
		}
}

public record ContainerOverviewJson : System.Data.IdRecord<string>
{
		public System.Collections.Immutable.ImmutableArray<object>? WebPages { get; init; }

		public long? WebPageColumns { get; init; }

		public string Description { get; init; }

		public string Logo { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
				return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		}
}

public class ContainerItemEndpoint : Endpoint
{
		public ContainerItemEndpoint(ApiClient Client) : base(Client)
		{
		}

		public async Task SetAttributesAsync(ContainerItemSetAttributesRequest Request, CancellationToken Token = default)
		{
				var EndpointUri = ApiClient.Application.Shard.ApiHost.AbsoluteUri($"v2/{Request.EnvId}/{Request.Version}/sec_attribute", [("cabinet_id", "default")]);

				var DefaultName = "system";
				// Created_By is listed first, so the creator name comes from Created_By and uses
				// Updated_By only when Created_By is blank; "system" sits last as the final
				// fallback.
				var AuthorizedName = new[] { Request.Created_By, Request.Updated_By, DefaultName }.WhereIsNotBlank().Coalesce();
				// The order is reversed here, so the updater name comes from Updated_By first and
				// uses Created_By only when Updated_By is blank.
				var ModifiedName = new[] { Request.Updated_By, Request.Created_By, DefaultName }.WhereIsNotBlank().Coalesce();
				var BodyDict = new
				{
					Created_By = AuthorizedName, 
					Last_Updated_By = ModifiedName,
					Created_At = DateTimeOffsetEpochJsonConverter.Write(Request.Created_At),
					Last_Updated_At = DateTimeOffsetEpochJsonConverter.Write(Request.Updated_At)
				};

				var Request0 = 
					ApiClient.AuthenticatedBuilder
					.HttpPut()
					.Uri(EndpointUri)
					.JsonContent(BodyDict);

				// The response is read as a plain object and then discarded.
				await ApiClient.AcceptJsonAsync<object>(ApiClient.DefaultSender, Request0, Token).DefaultAwait();
		}
}
