/*
 * Declares empty records, each of which fixes the value type of Authorization_Value<T> for one
 * kind of authorization data, such as shards, scopes, devices, account ids, tokens and users.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Agents
{
	public record Authorization_Shard<T> : Authorization_Value<T>
	{
	}

	public record Authorization_Scope<T> : Authorization_Value<T>
	{
	}

	public record Authorization_PermissionSet<T> : Authorization_Value<T>
	{
	}

	public record Authorization_Device<T> : Authorization_Value<T>
	{
	}

	public record Authorization_AccountId : Authorization_Value<string>
	{
	}

	public record Authorization_Browser_Application<T> : Authorization_Value<T>
	{
	}

	/// <summary>
	/// The token lists are nullable ImmutableArray values, so a missing list (null) stays distinct
	/// from an empty array.
	/// </summary>
	public record Authorization_AccessTokens<T> : Authorization_Value<ImmutableArray<T>?>
	{
	}

	public record Authorization_RefreshTokens<T> : Authorization_Value<ImmutableArray<T>?>
	{
	}

	public record Authorization_ServiceTokens<T> : Authorization_Value<ImmutableArray<T>?>
	{
	}

	public record Authorization_SessionTokens<T> : Authorization_Value<ImmutableArray<T>?>
	{
	}

	/// <summary>
	/// These non-generic forms close each token record over string.
	/// </summary>
	public record Authorization_AccessTokens : Authorization_AccessTokens<string>
	{
	}

	public record Authorization_RefreshTokens : Authorization_RefreshTokens<string>
	{
	}

	public record Authorization_ServiceTokens : Authorization_ServiceTokens<string>
	{
	}

	public record Authorization_SessionTokens : Authorization_SessionTokens<string>
	{
	}

	/// <summary>
	/// Users holds a nullable array of Authorization_UserAccount values rather than a single value.
	/// </summary>
	public record Authorization_Users : Authorization_Value<ImmutableArray<Authorization_UserAccount>?>
	{
	}
}
