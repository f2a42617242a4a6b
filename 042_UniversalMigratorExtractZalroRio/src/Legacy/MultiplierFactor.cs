/*
 * Turns a nullable legacy coefficient code into a multiplier: code 1 gives 60, code 6 gives 10,
 * and null or any other code gives 1.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Framework.Data;
using UniversalMigrator.Data;

using System.Collections.Immutable;

#nullable enable

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	[SuppressMessage("Major Code Smell", "S125:Sections of code should not be commented out", Justification = "<Pending>")]
	internal static class MultiplierFactor
	{
		public static long Parse(long? Coefficient)
		{
			// Starting at 1 gives a missing coefficient the same result as an unknown code.
			long Value = 1;
			if (Coefficient is long c) {
				switch (c) {
					case 1: { Value = 60; break; } // Minute
					case 6: { Value = 10; break; } // 6 Minutes
					default: { Value = 1; break; } // Default
				}
			}
			return Value;
		}
	}
}
