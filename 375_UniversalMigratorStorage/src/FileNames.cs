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

		/// <summary>
		/// A name and extension fit for a file: the extension is split from the name as in
		/// <see cref="DeduplicateExtension"/>, and both lose the characters a file name cannot hold.
		/// </summary>
		public static void FriendlyFileNameAndExtension(string? Name, string? Extension, out string FileName, out string FileNameExtension)
		{
			var (ResultName, ResultExtension) = DeduplicateExtension(Name, Extension);
			FileName = ResultName.SafeFileName();
			FileNameExtension = ResultExtension.SafeFileName();
		}

		/// <summary>
		/// As above, with the extension taken from the name's last dot, and the name cut so that the
		/// name, its dot and its extension together are no longer than <paramref name="MaxLength"/>.
		/// </summary>
		public static void FriendlyFileNameAndExtension(string? Name, int MaxLength, out string FileName, out string FileNameExtension)
		{
			FriendlyFileNameAndExtension(Name, "", out FileName, out FileNameExtension);
			var Allowed = MaxLength - (FileNameExtension.Length == 0 ? 0 : FileNameExtension.Length + 1);
			if (Allowed > 0 && FileName.Length > Allowed)
			{
				FileName = FileName[..Allowed].TrimEnd();
			}
		}
	}
}
