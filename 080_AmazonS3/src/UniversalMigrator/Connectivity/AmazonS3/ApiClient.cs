using System;
using System.Threading;
using System.Threading.Tasks;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.SecurityToken;

namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>Interface with the AmazonS3 API's.</summary>
public class ApiClient
	: DisplayClass
{
	/// <summary>Account region.</summary>
	public RegionEndpoint Shard { get; }

	/// <summary>Account credentials.</summary>
	public AWSCredentials User { get; }

	/// <summary>Document API.</summary>
	public AmazonS3Client Document { get; }

	/// <summary>Security API.</summary>
	public AmazonSecurityTokenServiceClient Security { get; }

	/// <summary>Initializes a new API client.</summary>
	/// <param name="Shard">Logon region.</param>
	/// <param name="User">Logon credentials.</param>
	/// <param name="Document">Document API.</param>
	/// <param name="Security">Security API.</param>
	protected ApiClient(RegionEndpoint Shard, AWSCredentials User, AmazonS3Client Document, AmazonSecurityTokenServiceClient Security)
	{
		this.Shard = Shard;
		this.User = User;
		this.Document = Document;
		this.Security = Security;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>Creates a new API client for the given the Shard/User combination.</summary>
	/// <param name="Shard">Logon region.</param>
	/// <param name="User">Logon credentials.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>API client.</returns>
	public static async Task<ApiClient> FromUserAsync(RegionEndpoint Shard, AWSCredentials User, CancellationToken Token = default)
	{
		// Stays null when either argument is null, so callers get null rather than an exception
		// for missing input.
		ApiClient? ret = null;

		if (Shard is not null && User is not null)
		{
			AmazonS3Config DocumentConfig = new AmazonS3Config { RegionEndpoint = Shard, DefaultAWSCredentials = User };
			AmazonS3Client Document = new AmazonS3Client(DocumentConfig);

			AmazonSecurityTokenServiceConfig SecurityConfig = new AmazonSecurityTokenServiceConfig { RegionEndpoint = Shard, DefaultAWSCredentials = User };
			AmazonSecurityTokenServiceClient Security = new AmazonSecurityTokenServiceClient(SecurityConfig);

			// The identity check runs before the clients are handed over; a null result means the
			// credentials or region did not pass it.
			ret = await FromUserAsync(Shard, User, Document, Security, Token).DefaultAwait();

			if (ret is null)
			{
				// We created them but they weren't good
				Document.Dispose();
				// Only clients built here are disposed on failure; clients passed to the other
				// overload stay owned by the caller.
				Security.Dispose();
			}
		}

		return ret;
	}

	/// <summary>Creates a new API client for the given the Shard/User combination.</summary>
	/// <param name="Shard">Logon region.</param>
	/// <param name="User">Logon credentials.</param>
	/// <param name="S3">Document API.</param>
	/// <param name="Security">Security API.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>API client.</returns>
	public static async Task<ApiClient> FromUserAsync(RegionEndpoint Shard, AWSCredentials User, AmazonS3Client S3, AmazonSecurityTokenServiceClient Security, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		if (Shard is not null && User is not null && S3 is not null && Security is not null)
		{
			// Any failure during the identity call, including cancellation, is swallowed and
			// reported as a null client instead of a thrown exception.
			try
			{
				// If we made it past GetCurrentUserAsync then we're good
				UserJson? LogonUser = await Security.GetCurrentUserAsync(Token).DefaultAwait();

				// A response with a blank account, user or ARN yields no user, so it counts as a
				// failed logon too.
				if (LogonUser is not null)
				{
					// The new client takes the given S3 and token service clients as they are;
					// callers should not dispose them while it is in use.
					ret = new ApiClient(Shard, User, S3, Security);
				}
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
		}

		return ret;
	}
}
