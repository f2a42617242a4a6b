/*
 * Models credentials that stamp themselves onto outgoing HTTP requests. The only concrete kind
 * carries a shared API key, which is sent as a request header. The factory builds one from a raw
 * key or by finding the key in HTML.
 */
using System.Net.Http;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.LeadDocket;

public abstract record ApiClientToken : DisplayRecord
	{
	/// <summary>
	/// The base adds nothing to the request, so a token kind without an override sends requests
	/// unchanged.
	/// </summary>
	public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
		{
		}
	}

public record KeyApiClientToken : ApiClientToken
	{
	public required String ApiKey { get; init; }

	public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
		{
		Target.Headers.Add("X-LD-Shared-Api-Key", this.ApiKey);

		await base.ApplyToAsync(Target, Token);
		}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ApiKey);
		}
	}

public static partial class ApiClientTokens
	{
	/// <summary>
	/// Matches "Key:", optional whitespace, then a GUID-shaped value whose version digit is 1 to 5
	/// and whose variant digit is 8, 9, a or b, in either case. ExplicitCapture keeps only the
	/// named Value group.
	/// </summary>
	[GeneratedRegex(
		"""Key:\s*(?<Value>[0-9a-f]{8}-[0-9a-f]{4}-[1-5][0-9a-f]{3}-[89ab][0-9a-f]{3}-[0-9a-f]{12})"""
		, RegexOptions.Compiled
		| RegexOptions.ExplicitCapture
		| RegexOptions.IgnoreCase
		| RegexOptions.IgnorePatternWhitespace
		)]
	private static partial Regex CreateFromHtmlRegex { get; }

	/// <summary>
	/// Returns null for blank input, which makes FromApiKeyAsync yield null.
	/// </summary>
	public static KeyApiClientToken? CreateFromKey(String Input)
		{
		KeyApiClientToken? ret = null;
		if(Input.IsNotBlank())
			{
			ret = new()
				{
				ApiKey = Input,
				};
			}
		return ret;
		}

	public static KeyApiClientToken? CreateFromHtml(String Input)
		{
		KeyApiClientToken? ret = null;
		// Takes the Value of the first match only, so further keys in the page are ignored; no
		// match gives null.
		var Temp = Input.Parse()
			.AsValues(CreateFromHtmlRegex)
			.GetValue()
			.FirstOrDefault()
			;
		if((Temp is not null) &&
		   (Temp.IsNotBlank()))
			{
			ret = new()
				{
				ApiKey = Temp,
				};
			}
		return ret;
		}
	}
