/*
 * A record carrying one identity value. ToDictionary turns it into the name/value map that
 * ApiClient sends as cookies. ApiClientTokens builds it from a raw string or from key/value pairs
 * and returns null when no non-blank identity is found. Equality, hashing and printing all combine
 * the base record's members with the identity.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.LeanLaw;

public record ApiClientToken
:
	DisplayRecord
{
	private readonly string identity;
	/// <summary>
	/// Copy constructor used by with-expressions; SetsRequiredMembers lets it skip setting the
	/// required Identity again.
	/// </summary>
	[SetsRequiredMembers]
	protected ApiClientToken(ApiClientToken original)
		: base(original)
	{
		identity = original.identity;
	}

	public ApiClientToken()
	{
	}


	protected override Type EqualityContract => typeof(ApiClientToken);
	public required string Identity { get => identity; init => identity = value; }

	public IDictionary<string, string> ToDictionary()
	{
		// Keys compare case-insensitively, so a lookup by "ID" finds "id".
		Dictionary<string, string> ret = new(StringComparer.InvariantCultureIgnoreCase)
		{
			{ApiClientTokenNames.Identity, Identity},

		};

		return ret;
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder ret = new();
		ret.Append(@"ApiClientToken");
		ret.Append(@" { ");
		if (PrintMembers(ret))
			ret.Append(' ');

		ret.Append('}');
		return ret.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		
		builder.Append(nameof(Identity)); builder.Append(@" = "); builder.Append(Identity);
		return true;
	}

	/// <inheritdoc/>
	public override int GetHashCode()
		=> unchecked(base.GetHashCode() * (int)-1521134295 + EqualityComparer<string>.Default.GetHashCode(identity));

	/// <inheritdoc/>
	public virtual bool Equals(ApiClientToken other)
		=> ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(identity, other.identity));
}


public static class ApiClientTokens
{
	public static ApiClientToken FromValue(string Input)
	{
		ApiClientToken ret = default;
		// Null or blank input returns null, not a token.
		if (Input.IsNotBlank())
		{
			ret = new() { Identity = Input };
		}
		
		return ret;
	}
	
	public static ApiClientToken FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
	{
		ApiClientToken ret = default;
		
		// Keeps the values whose key matches the identity name, and Coalesce picks one of them;
		// with no match or a blank result the method returns null.
		var Identity = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Identity))
			.Select(x => x.Value).Coalesce();
		
		if (Identity.IsNotBlank())
		{
			ret = new() { Identity = Identity };
		}
		
		return ret;
	}
}
