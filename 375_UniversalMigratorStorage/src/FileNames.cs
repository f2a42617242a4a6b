using System;
using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static System.StringExtensions_Path;
using static System.StringExtensions_Split;
using static System.StringExtensions_Text;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	public static class FileNames
	{
		/// <summary>
		/// Builds "date separator subject", falling back to the unknown id for a missing date and
		/// the no-subject text for a blank subject.
		/// </summary>
		public static string EmailFileName(DateTimeOffset? Date, string Subject)
		{
			// Coalesce takes the first non-blank entry, so the fallback is used only when the
			// formatted date is blank.
			var a = new string?[] { FormatExtensions.AsSortableExtended(Date.Format()), VirtualRecords.UNKNOWN_ID }.WhereIsNotBlank().Coalesce();
			var i = new string?[] { Subject, StorageInterfaceExtensions.NoSubject }.WhereIsNotBlank().Coalesce();
			var Result = new string?[] { a, i }.WhereIsNotBlank().JoinSeparator();
			return Result;
		}
	}
}
