// Stand-in for the hidden text table t, which the contact and matter stage agents read their texts
// from: the original table is not in this repository, so every accessor returns string.Empty.
internal static class t
{
	internal static string jy() => string.Empty;
	internal static string ki() => string.Empty;
	internal static string kj() => string.Empty;
	internal static string kk() => string.Empty;
	internal static string kl() => string.Empty;
	internal static string km() => string.Empty;
	internal static string kn() => string.Empty;
	internal static string ko() => string.Empty;
	internal static string kp() => string.Empty;
	internal static string kq() => string.Empty;
	internal static string kr() => string.Empty;
	internal static string ks() => string.Empty;
}
