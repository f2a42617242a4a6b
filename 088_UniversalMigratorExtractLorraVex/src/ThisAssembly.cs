// The assembly facts that InternalAssemblyInfo reads, as the build's generator would give them:
// the build date and version that the part states.
internal static class ThisAssembly
{
	internal static class Info
	{
		public const string AssemblyBuildDateString = InternalAssemblyInfo.AssemblyBuildDateString;

		public const string AssemblyVersionString = InternalAssemblyInfo.AssemblyVersionString;
	}
}
