/*
 * Credentials that attach themselves to outgoing HTTP requests. Each ToString override writes its
 * own type name before the record members. FromUser turns a user name and password into a Basic
 * token, or null when no value can be formed. A null token makes the client factories return null.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Authorization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Alfresco;

public abstract record ApiClientToken : DisplayRecord
{
	/// <summary>
	/// The base version adds nothing to the request, so a subclass must override this for requests
	/// to carry credentials.
	/// </summary>
	public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
	{
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("ApiClientToken");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
}

public record BasicApiClientToken : ApiClientToken
{
	public required string Value { get; init; }
		
	public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
	{
		// Adds a Basic authorization header built from Value to the message.
		Target.AddAuthorizationBasic(Value);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("BasicApiClientToken");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Value = ");
		builder.Append(Value);
		return true;
	}
}

public static class ApiClientTokens
{
	public static BasicApiClientToken FromUser(string UserName, string Password)
	{
		BasicApiClientToken ret = null;
		// A null result from this call leaves ret null instead of creating a token with a null
		// Value.
		var ap = BasicAuthorization.TryGetValue(UserName, Password);
		if (ap is not null)
			ret = new BasicApiClientToken { Value = ap };
		return ret;
	}
}
