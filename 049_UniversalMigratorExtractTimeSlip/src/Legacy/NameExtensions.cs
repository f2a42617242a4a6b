/*
 * Null-tolerant views of a Name for activity and user output; each returns one chosen field, or an
 * empty string when the Name is null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal static class NameExtensions
	{

		/// <summary>
		/// Display number comes from Nickname2 and subject from Nickname1.
		/// </summary>
		public static string Activity_DisplayNumber(this Name? This) => This?.Nickname2 ?? string.Empty;
		public static string Activity_Subject(this Name? This) => This?.Nickname1 ?? string.Empty;
		public static string Activity_Description(this Name? This) => This?.FullName ?? string.Empty;

		public static string User_FullName(this Name? This) => This?.FullName ?? string.Empty;

	}

}
