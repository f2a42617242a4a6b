// Stand-in for the hidden text table als.statics (field labels read as als.statics.String_X):
// the original table is not in this repository, so every accessor returns string.Empty.
internal static class als
{
	internal static class statics
	{
		internal static string String_Name => string.Empty;
		internal static string String_Subject => string.Empty;
		internal static string String_Class => string.Empty;
		internal static string String_Description => string.Empty;
		internal static string String_DisplayNumber => string.Empty;
		internal static string String_ClientMatterNumber => string.Empty;
		internal static string String_LegacyId => string.Empty;
		internal static string String_IsInactive => string.Empty;
		internal static string String_Created_At => string.Empty;
		internal static string String_Updated_At => string.Empty;
		internal static string String_Created_By => string.Empty;
		internal static string String_Owner => string.Empty;
	}
}
