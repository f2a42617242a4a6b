// Stand-in for the hidden text table a.cb (the text that a user or rate class without a code
// carries): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class cb
{
	internal static string vt() => string.Empty;
}
