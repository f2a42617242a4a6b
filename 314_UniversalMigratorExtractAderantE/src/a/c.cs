// Stand-in for the hidden text table c (the id suffixes of a contact's phone slots): the original
// table is not in this repository, so every entry is string.Empty.
internal static class c
{
	internal static readonly string go = string.Empty;
	internal static readonly string gq = string.Empty;
	internal static readonly string gr = string.Empty;
	internal static readonly string gs = string.Empty;
}
