using System.Text;

namespace UniversalMigrator.Connectivity.MFiles;

internal static class UriHelper
{
	/// <summary>
	/// The base address and the fragment joined by one slash, then the query pairs, escaped, after
	/// '?' (or '&amp;' where the fragment has a query already).
	/// </summary>
	public static string Uri(string BaseUri, string Fragment, IEnumerable<(string Parameter, string Value)>? Query)
	{
		var Builder = new StringBuilder()
			.Append(BaseUri.EmptyIfNull().TrimEnd('/'))
			.Append('/')
			.Append(Fragment.EmptyIfNull().TrimStart('/'));

		var Separator = Fragment.EmptyIfNull().Contains('?') ? '&' : '?';

		foreach (var (Parameter, Value) in Query.EmptyIfNull())
		{
			Builder.Append(Separator).Append(System.Uri.EscapeDataString(Parameter)).Append('=').Append(System.Uri.EscapeDataString(Value.EmptyIfNull()));
			Separator = '&';
		}

		return Builder.ToString();
	}
}
