// Stand-in for the hidden text table a.ck (the name of a contact role that the TrialWorks tables do
// not give): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class ck
{
	internal static string blg() => string.Empty;
}
