/*
 * When the error include is enabled and a default client exists, asks the service for the
 * signed-in user and compares its API build number with one fixed build. It emits a single error
 * packet whose kind records a match or a mismatch, with the serialized API version as its source
 * content. Items then pass through conversion unchanged.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LexWorkplace.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class LogAgent : Agent<object, Include_Any>
{
	public required Include_Error Include_Error
	{
		protected get;
		init;
	}

	public required OfficeQuery Cache
	{
		protected get;
		init;
	}

	public required GroupUserCache_ByName UserApiCache_ByName
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		if (Include_Error.IsEnabled())
		{
			var Hostname = ApiClients.DefaultClient;
			if (Hostname != null)
			{
				var Response = await Hostname.User.GetMeResponseAsync(Token)
					.DefaultAwait();
				// A missing response or version gives an empty string, which never equals the
				// constant, so the kind becomes the mismatch kind.
				var BuildNumber  = Response?.ApiVersion?.BuildNumber ?? "";
				const string ApiVersion = "20.1.9.11";
				var DataType = "Regular";
				var Kind = "ApiVersion.Regular";
				if (BuildNumber != ApiVersion)
				{
					Kind = "ApiVersion.Mismatch";
				}
				// The id is random, so each run produces a packet with a new id.
				Frame<ErrorPacket> Box = new()
				{
					Original =
					{
						Id = Frame.RandomId(),
						Kind = Kind,
						Subject = $"Api Version number {
							BuildNumber} was not expected. This version was auto generated for {
							ApiVersion} and might have undocumented features and behavior chagnes. {
							DataType}",
					},
					Source =
					{
						Content = SerializeToString(Response?.ApiVersion),
					},
				};
				yield return Box.Create();
			}
			yield break;
		}
	}
}
