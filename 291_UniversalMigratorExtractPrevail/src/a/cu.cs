// Stand-in for the hidden text table a.cu (id prefixes of the medical attachments and messages): the
// original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class cu
{
	internal static string ajx() => string.Empty;

	internal static string avh() => string.Empty;
}
