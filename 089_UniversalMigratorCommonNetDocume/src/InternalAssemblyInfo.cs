	internal static class InternalAssemblyInfo {
		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "Checked")]
		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("AOT", "IL3050:Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling", Justification = "Checked")]
		static InternalAssemblyInfo()
		{	
			{
				global::System.DateTimeOffset Value;
				Value = global::System.DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
				AssemblyBuildDate = Value;
			}
			{
				global::System.Version Value;
				Value = System.Version.Parse("26.11.20.1610");
				AssemblyVersion = Value;
			}
		}

		public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
		public const string AssemblyVersionString = "26.11.20.1610";

		public static System.Version AssemblyVersion { get; }
		public static System.DateTimeOffset AssemblyBuildDate { get; }
	}
