// Stand-in for the hidden text table System.StringResources.strings: the original table is not
// in this repository, so its accessor returns string.Empty.
namespace System.StringResources;

internal static class strings
{
	public static string Get() => string.Empty;
}
