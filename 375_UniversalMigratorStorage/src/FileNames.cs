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

		/// <summary>
		/// Splits a file name from its extension (given without its dot): a given extension is cut
		/// from the end of the name where the name already ends with it; with none given, the text
		/// after the name's last dot is the extension.
		/// </summary>
		public static (string Name, string Extension) DeduplicateExtension(string? Name, string? Extension = "")
		{
			var ResultName = Name ?? "";
			var ResultExtension = (Extension ?? "").TrimStart('.');

			if (ResultExtension.Length == 0)
			{
				var Dot = ResultName.LastIndexOf('.');
				if (Dot > 0)
				{
					ResultExtension = ResultName[(Dot + 1)..];
					ResultName = ResultName[..Dot];
				}
			}
			else if (ResultName.EndsWith("." + ResultExtension, StringComparison.OrdinalIgnoreCase))
			{
				ResultName = ResultName[..^(ResultExtension.Length + 1)];
			}

			return (ResultName, ResultExtension);
		}
	}
}
