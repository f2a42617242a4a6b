// Stand-in for the hidden text tables LC.bg, Matter.D and Id.For (column names, query texts and ids of
// the FilePro reader): the original tables are not in this repository, so every accessor returns
// string.Empty.
namespace UniversalMigrator.Extract.FilePro.Legacy
{
	/// <summary>
	/// Groups string accessors for the legacy reader of this namespace: the parameterless methods
	/// of the nested class bg, and the index-taking methods Matter.D and Id.For. Every member is
	/// static, reads no field and returns string.Empty, so a result never depends on arguments, on
	/// call order or on shared state.
	/// </summary>
	internal static class LC
	{
		/// <summary>
		/// Holds only parameterless static methods with expression bodies; none stores state, so
		/// each gives the same result however often it is called.
		/// </summary>
		public static class bg
		{
			public static string agz() => string.Empty;
			public static string ahd() => string.Empty;
			public static string aiw() => string.Empty;
			public static string aix() => string.Empty;
			public static string aiy() => string.Empty;
			public static string aiz() => string.Empty;
			public static string aja() => string.Empty;
			public static string ajb() => string.Empty;
			public static string ajc() => string.Empty;
			public static string ajd() => string.Empty;
			public static string aje() => string.Empty;
			public static string ajf() => string.Empty;
			public static string ajg() => string.Empty;
			public static string aky() => string.Empty;
			public static string akz() => string.Empty;
			public static string ala() => string.Empty;
			public static string alb() => string.Empty;
			public static string alc() => string.Empty;
			public static string alt() => string.Empty;
			public static string an() => string.Empty;
			public static string anz() => string.Empty;
			public static string avb() => string.Empty;
			public static string avc() => string.Empty;
			public static string avk() => string.Empty;
			public static string awr() => string.Empty;
			public static string awu() => string.Empty;
			public static string awv() => string.Empty;
			public static string mm() => string.Empty;
			public static string ng() => string.Empty;
			public static string pr() => string.Empty;
		}
	}

	internal partial record Matter
	{
		/// <summary>
		/// Declared in one part of the partial record Matter; Index is never read, so D(0), D(-1)
		/// and D(int.MaxValue) all return string.Empty and no index throws.
		/// </summary>
		internal static string D(int Index) => string.Empty;
	}

	internal static class Id
	{
		/// <summary>
		/// Index is ignored as in Matter.D, so no range check applies and every call returns
		/// string.Empty.
		/// </summary>
		internal static string For(int Index) => string.Empty;
	}
}
