/// <content> Provides metadata about this library. </content>
internal static partial class InternalAssemblyInfo {
	/// <summary> Gets the string representation of the <see cref="AssemblyBuildDate" />. </summary>
	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	/// <summary> Gets the build date of this assembly. </summary>
	public static global::System.DateTimeOffset AssemblyBuildDate {
		get;
	}
		= global::System.DateTimeOffset.Parse(AssemblyBuildDateString, global::System.Globalization.DateTimeFormatInfo.InvariantInfo);
}

/// <content> Provides metadata about this library. </content>
internal static partial class InternalAssemblyInfo {
	/// <summary> Gets the string representation of the <see cref="AssemblyVersion" />. </summary>
	public const string AssemblyVersionString = "26.11.20.1610";

	/// <summary> Gets the version of this assembly. </summary>
	public static global::System.Version AssemblyVersion {
		get;
	}
		= new(AssemblyVersionString);
}
