using System;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace UniversalMigrator.Connectivity.Zoho;

[GeneratedCode("ApiClientGenerator", "1.0")]
public class ApiClientTokenService : TokenRefreshService<ApiClient, ApiClientToken>
{
	public ApiClientTokenService(ApiClient? ApiClient, ApiClientToken AccessToken) : base(ApiClient, AccessToken)
	{
	}

	protected override async Task<ApiClientToken?> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken
		Token)
	{
		throw new InvalidOperationException();
	}

	protected override DateTimeOffset GetRefreshDate(ApiClientToken Token) => Token.Expires_At ?? DateTimeOffset.MaxValue;
}
