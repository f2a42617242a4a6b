internal static class InternalAssemblyInfo
{
	public const string AssemblyVersionString = "26.11.20.1610";

	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	public static System.DateTimeOffset AssemblyBuildDate
	{
		[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
		get;
	} = System.DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", (System.IFormatProvider)System.Globalization.DateTimeFormatInfo.InvariantInfo);


	public static System.Version AssemblyVersion
	{
		[System.Runtime.CompilerServices.CompilerGeneratedAttribute]
		get;
	} = new System.Version("26.11.20.1610");

}
