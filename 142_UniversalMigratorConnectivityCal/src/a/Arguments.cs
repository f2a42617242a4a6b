// The text of these tables is not in this repository: the hidden text table Arguments (imported
// as "a": the sign-in page, form and query keys) and the service's paths (CalApiPaths). Each
// member gives its own name.
internal static class Arguments
{
	public static string ac => nameof(ac);
	public static string ad => nameof(ad);
	public static string af => nameof(af);
	public static string ah => nameof(ah);
	public static string ak => nameof(ak);
	public static string am => nameof(am);
	public static string ao => nameof(ao);
	public static string lc => nameof(lc);
	public static string le => nameof(le);
	public static string lf => nameof(lf);
	public static string lg => nameof(lg);
	public static string rx => nameof(rx);
	public static string ry => nameof(ry);
}

namespace UniversalMigrator.Connectivity.Cal
{
	internal static class CalApiPaths
	{
		public const string Teams = nameof(Teams);
		public const string MyUser = nameof(MyUser);
		public const string OrganizationsPrefix = nameof(OrganizationsPrefix);
		public const string UsersSuffix = nameof(UsersSuffix);
	}
}
