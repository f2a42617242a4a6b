using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon.SecurityToken;
using Amazon.SecurityToken.Model;

namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>Extension methods to call Security API endpoints.</summary>
/// <remarks>Reference: https://docs.aws.amazon.com/STS/latest/APIReference/API_Operations_AWS_Security_Token_Service.html</remarks>
public static class SecurityEndpointExtensions
{
	#region Id

	/// <summary>Gets the current user.</summary>
	/// <param name="This">API connection.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>User. Null if this is no user.</returns>
	public static async Task<UserJson?> GetCurrentUserAsync(this AmazonSecurityTokenServiceClient This, CancellationToken Token = default)
	{
		UserJson ret = null;

		if (This is not null)
		{
			// The caller identity call needs no permissions, so it only proves the credentials and
			// region are usable.
			GetCallerIdentityResponse Response = await This.GetCallerIdentityAsync(new GetCallerIdentityRequest(), Token).DefaultAwait();

			string AccountId = Response?.Account;
			string UserId = Response?.UserId;
			string Arn = Response?.Arn;

			// All three fields must be present and non-blank; otherwise null is returned instead
			// of a partial user.
			if (AccountId is not null && UserId is not null && Arn is not null && AccountId.IsNotBlank() && UserId.IsNotBlank() && Arn.IsNotBlank())
			{
				// The ARN doubles as the record's identifier because it is unique per identity.
				ret = new UserJson { Id = Arn, Arn = Arn, UserId = UserId, AccountId = AccountId };
			}
		}

		return ret;
	}
	#endregion
}
