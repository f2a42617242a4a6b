using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static System.StringExtensions_Path;
using static System.StringExtensions_Split;
using static System.StringExtensions_Text;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// Builds and splits slash-delimited folder paths; joined names always begin and end with a
	/// slash.
	/// </summary>
	public static class FolderNames
	{
		/// <summary>
		/// The separator between the names of a folder path.
		/// </summary>
		public const string FolderSeparator = Char.FORWARDSLASH;

		public static string[] SplitFolderName(this FolderMember This)
		=> SplitFolderName(This.RelativePath)
		;

		/// <summary>
		/// Empty segments are dropped, so leading, trailing and doubled slashes vanish on split.
		/// </summary>
		public static string[] SplitFolderName(string PathParts)
		=> PathParts.SplitPath(StringSplitOptions.RemoveEmptyEntries)
		;

		public static string JoinFolderName(bool? Include_Blank, params string[] PathParts)
		=> JoinFolderNameInternal(PathParts, Include_Blank: Include_Blank)
		;

		public static string JoinFolderName(bool? Include_Blank, IEnumerable<string> PathParts)
		=> JoinFolderNameInternal(PathParts, Include_Blank: Include_Blank)
		;

		public static string JoinFolderName(params string[] PathParts)
		=> JoinFolderNameInternal(PathParts, Include_Blank: null)
		;

		public static string JoinFolderName(IEnumerable<string>? PathParts)
		=> JoinFolderNameInternal(PathParts, Include_Blank: null)
		;

		/// <summary>
		/// With no parts this is the root, a single forward slash.
		/// </summary>
		public static string EmptyFolderName
		{ get; } = JoinFolderName()
		;
		public static string OrphanedFolderName
		{ get; } = JoinFolderName(ArbitraryTextFileClassificationPacketKinds.Orphans)
		;
		public static string UnfiledFolderName
		{ get; } = JoinFolderName(ArbitraryTextFileClassificationPacketKinds.Unfiled)
		;
		static string JoinFolderNameInternal
		(
			IEnumerable<string?>? PathParts
		,
			bool? Include_Blank = null
		)
		{
			// A null Include_Blank means blank parts are kept and replaced by the blank
			// placeholder name.
			bool Include_Blank_Result = Include_Blank ?? true;

			// NOTE: 2025-03-05: Match SplitFolderName, trim values
			var Result_2 = PathParts
				.EmptyIfNull().Select(x
					=> new { x, x_2 = (x ?? Empty).Replace(Char.BACKSLASH, Char.UNDERSCORE, StringComparison.InvariantCultureIgnoreCase).Replace(Char.FORWARDSLASH, Char.UNDERSCORE, StringComparison.InvariantCultureIgnoreCase).TrimSafe() })
				.Select(a => a.x_2)
				.ToList();

			if (Include_Blank_Result)
			{
				Result_2 = Result_2
					.Select(x => new string?[] { x, MissingRecords.Blank.Name }.WhereIsNotBlank().Coalesce())
					.ToList();
			}
			else
			{
				Result_2 = Result_2.WhereIsNotBlank().ToList();
			}

			// Adding empty first and last entries makes Join yield "/A/B/" for parts A and B.
			if (Result_2.Count > 0) // Here, maintain a leading and trailing slashes
			{
				Result_2.AddFirst(Empty);
				Result_2.AddLast(Empty);
			}

			const string FolderSeparator = Char.FORWARDSLASH;

			var Result_3 = Result_2.Join(FolderSeparator);
			// Only reachable with no parts left, so the result is "/" rather than an empty string.
			if (Result_3.IsBlank()) // NOTE: When asking for a folder name, we return the root folder, not a blank folder
			{
				Result_3 = FolderSeparator;
			}

			return Result_3;
		}

		/// <summary>
		/// The three email folder methods pass identical parts, so they return the same folder for
		/// the same date.
		/// </summary>
		public static string SynthesizedEmailsFolder(DateTimeOffset? Date = null)
		=> EmailsFolder(Date, ArbitraryTextFileClassificationPacketKinds.SynthesizedEmails, PolymorphicPacketKinds.Email)
		;
		public static string OriginalEmailsFolder(DateTimeOffset? Date = null)
		=> EmailsFolder(Date, ArbitraryTextFileClassificationPacketKinds.SynthesizedEmails, PolymorphicPacketKinds.Email)
		;
		public static string EmailAttachmentFolder(DateTimeOffset? Date = null)
		=> EmailsFolder(Date, ArbitraryTextFileClassificationPacketKinds.SynthesizedEmails, PolymorphicPacketKinds.Email)
		;
		/// <summary>
		/// Appends the date as "yyyy MM dd" after the fixed parts when a date is given.
		/// </summary>
		static string EmailsFolder(DateTimeOffset? Date, params string[] Path)
		{
			var PathParts = Path.ToList();

			if (Date is not null)
			{
				PathParts.Add($"{Date.Value:yyyy MM dd}");
			}

			var Result = JoinFolderName(PathParts);
			return Result;
		}
		/// <param name="Path">A sub-path, for instance 'Received', 'Sent', and possibly include year/month, etc.</param>
		public static string InvoicesFolder(params string[] Path)
		{
			List<string> PathParts = [PolymorphicPacketKinds.Invoice];
			PathParts.Add(Path);

			var Result = JoinFolderName(PathParts);
			return Result;
		}
	}

	/// <summary>
	/// JoinFolderName in the form of an extension, for callers that join a sequence of parts they hold
	/// (the static form stays plain, so that callers importing FolderNames statically still reach it).
	/// </summary>
	public static class FolderNameExtensions
	{
		public static string JoinFolderName(this IEnumerable<string>? PathParts) => FolderNames.JoinFolderName(PathParts);
	}
}
