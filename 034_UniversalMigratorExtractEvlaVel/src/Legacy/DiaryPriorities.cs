/*
 * Maps a Cin_Priority letter to DiaryPriority after upper-casing, so "l" and "L" both give Low;
 * any other letter or longer text gives Unknown.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy {

	/// <remarks>ԭܩݯڭۡכ​FileDiary.Cin_Priority</remarks>
	internal static class DiaryPriorities {
		public static DiaryPriority Parse(string? Value) {
			DiaryPriority res = Value.Coalesce().ToUpperInvariant()
			switch {
				"L" => DiaryPriority.Low,
				"N" => DiaryPriority.Normal,
				"H" => DiaryPriority.High,
				_ => DiaryPriority.Unknown
			};
			return res;
		}
	}

}
