/*
 * Runs authentication once for each context a derived agent supplies, turning each attempt into a
 * result record instead of throwing. InvokeInternalAsync streams contexts from GetContextsAsync
 * and yields each result as soon as GetAuthenticationAsync finishes. GetAuthenticationAsync calls
 * GetClientAsync, persists on success, builds the record and logs the outcome.
 */
namespace UniversalMigrator.Agents;

public abstract class AuthenticationAgentBase<TOptions, TArgs> : AgentBase<TOptions, TArgs>
	where TOptions : class
	where TArgs : AgentBaseArgs
{
	protected AuthenticationAgentBase() { }
}

public abstract class AuthenticationAgentBase<TContext, TClient, TOptions, TArgs>
	: AuthenticationAgentBase<TOptions, TArgs>
	where TClient : class
	where TOptions : class
	where TArgs : AgentBaseArgs
{
	protected abstract IAsyncEnumerable<TContext> GetContextsAsync(CancellationToken Token);

	protected abstract Task<TClient?> GetClientAsync(TContext Context, CancellationToken Token);

	protected AuthenticationAgentBase() { }

	protected override async IAsyncEnumerable<object> InvokeInternalAsync([System.Runtime.CompilerServices.EnumeratorCancellationAttribute] CancellationToken Token)
	{
		await foreach (TContext Context in GetContextsAsync(Token).DefaultAwait())
		{
			AuthenticationAgentResults<TContext, TClient> Results = await GetAuthenticationAsync(Context, Token).DefaultAwait();

			yield return Results;
		}
	}

	protected async Task<AuthenticationAgentResults<TContext, TClient>> GetAuthenticationAsync(TContext Context, CancellationToken Token)
	{
		// Any exception from GetClientAsync, including cancellation, is captured in Error rather
		// than propagated, so one failing context does not end the enumeration.
		TClient? Client = default;
		Exception? Error = null;

		try
		{
			Client = await GetClientAsync(Context, Token).DefaultAwait();
		}
		catch (Exception Exception)
		{
			Error = Exception;
		}

		if (Client is not null)
		{
			try
			{
				// Persistence failures are swallowed, so they never change Success, which depends
				// only on Client being non-null.
				await PersistClientAsync(Context, Token).DefaultAwait();
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
		}

		AuthenticationAgentResults<TContext, TClient> Results = new AuthenticationAgentResults<TContext, TClient>(Context)
		{
			Agent = Localizer.Localize(GetType()),
			Success = Client is not null,
			Error = Error,
			Client = Client
		};

		// Cancellation is recognised from either the captured exception type or the token. A
		// failed attempt after cancellation therefore logs a warning rather than an error.
		if (Results.Success)
			AgentLogger.Information("Authentication Successful!");
		else if (Error is OperationCanceledException || Token.IsCancellationRequested)
			AgentLogger.Warning("Authentication was cancelled.");
		else if (Error is not null)
			AgentLogger.Error(Error, "Authentication Error");
		else
			AgentLogger.Error("Unable to Authenticate");

		return Results;
	}

	protected virtual async Task PersistClientAsync(TContext Context, CancellationToken Token)
	{

	}
}
