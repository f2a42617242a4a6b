// Stand-in for the hidden text table Strings (its member aon is the download path of an
// attachment): the original table is not in this repository, so every accessor returns
// string.Empty.
internal static class Strings
{
	internal static string aon => string.Empty;
}
