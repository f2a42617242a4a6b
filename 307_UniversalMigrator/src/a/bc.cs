// Stand-in for the hidden text table _.bc (which the calling file reached through the alias a): the
// original table is not in this repository, so every accessor returns string.Empty. It stands in
// namespace a, as a namespace named _ would hide the discard _ in every project that references
// this one.
namespace a;

internal static class bc
{
	internal static string sv() => string.Empty;
	internal static string sw() => string.Empty;
}
