// Stand-in for the hidden text table a.bm (a note text of the Fentenia agents): the original table is
// not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class bm
{
	internal static string yq() => string.Empty;
}
