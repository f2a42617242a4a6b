using System.Runtime.CompilerServices;
using System.Text;

namespace UniversalMigrator.Connectivity;

public static class ShardHostExtensions
{
	/// <summary>
	/// The host's address with the fragment joined on after one slash (leading slashes of the
	/// fragment are dropped, so a base path in the host name is kept), then the query pairs, escaped,
	/// after '?' (or '&amp;' where the fragment has a query already). A fragment that is an absolute
	/// address already is taken as it is.
	/// </summary>
	public static string AbsoluteUri(this ShardHost This, string? Fragment = null, params IEnumerable<(string Key, string Value)>? Query)
	{
		var Builder = Uri.IsWellFormedUriString(Fragment, UriKind.Absolute)
			? new StringBuilder(Fragment)
			: new StringBuilder()
				.Append(This.Scheme)
				.Append(Uri.SchemeDelimiter)
				.Append(This.HostName.TrimEnd('/'))
				.Append('/')
				.Append(Fragment.EmptyIfNull().TrimStart('/'));

		var Separator = Fragment.EmptyIfNull().Contains('?') ? '&' : '?';

		foreach (var (Key, Value) in Query.EmptyIfNull())
		{
			Builder.Append(Separator).Append(Uri.EscapeDataString(Key)).Append('=').Append(Uri.EscapeDataString(Value.EmptyIfNull()));
			Separator = '&';
		}

		return Builder.ToString();
	}

	/// <summary>
	/// <see cref="AbsoluteUri(ShardHost, string?, IEnumerable{ValueTuple{string, string}}?)"/> with the
	/// query pairs of a dictionary; a call with a null query takes that overload.
	/// </summary>
	[OverloadResolutionPriority(-1)]
	public static string AbsoluteUri(this ShardHost This, string? Fragment, IEnumerable<KeyValuePair<string, string>>? Query)
		=> This.AbsoluteUri(Fragment, Query?.Select(x => (x.Key, x.Value)));
}
