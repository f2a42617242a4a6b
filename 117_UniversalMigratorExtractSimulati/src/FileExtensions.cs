/*
 * Picks file extensions for simulated documents by category, document name and the author's
 * computer. Fixed case-insensitive extension sets are built once in the static constructor, with
 * Mac and workstation variants of the media and sheet sets. Choose tests its conditions in a fixed
 * order and falls through to For, which maps categories to workstation sets only. Whenever a set
 * offers several extensions, Dice makes the pick.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;
using System;
using System.Linq;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	public static class FileExtensions
	{
		/// <summary>
		/// Union of the document, sheet, image, video and final sets, used when a produced file's
		/// name gives no hint.
		/// </summary>
		private static readonly FrozenSet<string> ProducedOnWorkstation;
		private static readonly FrozenSet<string> ProducedOnMac;

		public static FrozenSet<string> Document { get; }

		public static FrozenSet<string> Email { get; }

		public static FrozenSet<string> Image { get; }

		public static FrozenSet<string> WorkstationVideo { get; }

		public static FrozenSet<string> MacVideo { get; }

		public static FrozenSet<string> WorkstationImage { get; }

		public static FrozenSet<string> MacImage { get; }

		public static FrozenSet<string> WorkstationAudio { get; }

		public static FrozenSet<string> MacAudio { get; }

		public static FrozenSet<string> WorkstationSheet { get; }

		public static FrozenSet<string> MacSheet { get; }

		public static FrozenSet<string> Final { get; }

		private static readonly FrozenSet<string> AccountOnWorkstation;
		private static readonly FrozenSet<string> AccountOnMac;

		/// <summary>
		/// The composite sets spread the earlier sets, so those must be assigned first.
		/// </summary>
		static FileExtensions()
		{
			// Every set compares case-insensitively, unlike the ordinal name checks below.
			Document = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Pdf, Jargon.Docx];
			Email = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Eml, Jargon.Msg];
			Image = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Jpg, Jargon.Png, Jargon.Photo, Jargon.Gif];
			WorkstationVideo = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Mp4, Jargon.Wmv, Jargon.Avi, Jargon.Mkv];
			MacVideo = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Mpeg, Jargon.Avi, Jargon.Mp4];
			WorkstationImage = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Png, Jargon.Jpg, Jargon.Image, Jargon.Jpeg];
			MacImage = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Gif, Jargon.Jpg, Jargon.Graphic, Jargon.Photo];
			WorkstationAudio = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Wav, Jargon.Wma, Jargon.Mp3];
			MacAudio = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Recording, Jargon.Mp3, Jargon.Aiff];
			WorkstationSheet = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Excel, Jargon.Csv, Jargon.Xlsx];
			MacSheet = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Csv, Jargon.Numbers, Jargon.Xlsx];
			Final = [with(StringComparer.InvariantCultureIgnoreCase), Jargon.Tiff];
			ProducedOnWorkstation = [with(StringComparer.InvariantCultureIgnoreCase), .. Document, .. WorkstationSheet, .. WorkstationImage, .. WorkstationVideo, .. Final];
			ProducedOnMac = [with(StringComparer.InvariantCultureIgnoreCase), .. Document, .. MacSheet, .. MacImage, .. MacVideo, .. Final];
			AccountOnWorkstation = [with(StringComparer.InvariantCultureIgnoreCase), .. Final, .. WorkstationSheet];
			AccountOnMac = [with(StringComparer.InvariantCultureIgnoreCase), .. Final, .. MacSheet];
		}

		/// <summary>
		/// Picks from the set that For maps the category to, ignoring the author's computer.
		/// </summary>
		public static string Pick(Dice dice, DocumentCategory category)
		{
			return dice.Pick(For(category));
		}

		/// <summary>
		/// Only Mac authors get Msg; every other computer gets Eml.
		/// </summary>
		public static string Mail(this IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? Jargon.Eml : Jargon.Msg;
		}

		/// <summary>
		/// Earlier tests win. A final copy or a paper-like name yields the final extension even for
		/// email, and email beats the judge rule, which beats the financial and production rules.
		/// </summary>
		public static string Choose(Dice dice, DocumentCategory category, IFileAuthor author, string name, bool finalCopy = false)
		{
			if (finalCopy || IsPaper(name))
			{
				// Final holds a single extension, so First always returns it and no dice roll is
				// spent.
				return Final.First();
			}
			else if (category == DocumentCategories.Email)
			{
				return Mail(author);
			}
			else if (author.IsJudge)
			{
				// A judge's file takes a final extension whatever its category, unless it is
				// email.
				return dice.Pick(Final);
			}
			else if (category == DocumentCategories.Financial_Record)
			{
				return dice.Pick(Sheet(author));
			}
			else if (category == DocumentCategories.Production)
			{
				return Produced(dice, author, name);
			}
			else
			{
				return Pick(dice, category);
			}
		}

		/// <summary>
		/// Maps a category to workstation sets only; any category not named here gets Final.
		/// </summary>
		public static FrozenSet<string> For(DocumentCategory category)
		{
			if (category == DocumentCategories.Email)
			{
				return Email;
			}
			else if (category == DocumentCategories.Financial_Record)
			{
				return WorkstationSheet;
			}
			else if (category == DocumentCategories.Production)
			{
				return ProducedOnWorkstation;
			}
			else if (category == DocumentCategories.Letter
				|| category == DocumentCategories.Discovery_Request
				|| category == DocumentCategories.Report
				|| category == DocumentCategories.Form
				|| category == DocumentCategories.Memorandum)
			{
				return Document;
			}
			else
			{
				return Final;
			}
		}

		/// <summary>
		/// Name hints are checked in order: picture, sound, video, email prefix, sheet, account,
		/// signed paper. A name with both a picture word and a sheet word is therefore treated as a
		/// picture.
		/// </summary>
		private static string Produced(Dice dice, IFileAuthor author, string name)
		{
			// Name matching is ordinal and therefore case-sensitive.
			if (name.Contains(Jargon.Picture, StringComparison.Ordinal))
			{
				return dice.Pick(Picture(author));
			}
			else if (name.Contains(Jargon.Sound, StringComparison.Ordinal))
			{
				return dice.Pick(Sound(author));
			}
			else if (name.Contains(Jargon.Video, StringComparison.Ordinal))
			{
				return dice.Pick(VideoOf(author));
			}
			else if (name.StartsWith(Jargon.Email, StringComparison.Ordinal))
			{
				return Mail(author);
			}
			else if (IsSheet(name))
			{
				return dice.Pick(Sheet(author));
			}
			else if (IsAccount(name))
			{
				return dice.Pick(Account(author));
			}
			else if (IsProducedPaper(name))
			{
				return Final.First();
			}
			else
			{
				// When no hint matches, the pick comes from everything that author's computer
				// could produce.
				return author.Computer == Computer.Mac ? dice.Pick(ProducedOnMac) : dice.Pick(ProducedOnWorkstation);
			}
		}

		/// <summary>
		/// Scans, business and insurance cards, IDs and licenses count as paper, so Choose gives
		/// them the final extension.
		/// </summary>
		private static bool IsPaper(string name)
		{
			return name.StartsWith(Jargon.Scan, StringComparison.Ordinal)
				|| name.Contains(Jargon.Business_Card, StringComparison.Ordinal)
				|| name.Contains(Jargon.Insurance_Card, StringComparison.Ordinal)
				|| name.Contains(Jargon.ID, StringComparison.Ordinal)
				|| name.Contains(Jargon.License, StringComparison.Ordinal);
		}

		private static bool IsSheet(string name)
		{
			return name.Contains(Jargon.Spreadsheet, StringComparison.Ordinal)
				|| name.Contains(Jargon.Financial, StringComparison.Ordinal)
				|| name.Contains(Jargon.Profit, StringComparison.Ordinal)
				|| name.Contains(Jargon.Loss, StringComparison.Ordinal)
				|| name.Contains(Jargon.Ledger, StringComparison.Ordinal)
				|| name.Contains(Jargon.Register, StringComparison.Ordinal);
		}

		private static bool IsAccount(string name)
		{
			// && binds tighter than ||, so the bankruptcy exclusion applies only to the Bank test;
			// a name containing both Account and Bankruptcy still matches.
			return name.Contains(Jargon.Balance, StringComparison.Ordinal)
				|| name.Contains(Jargon.Account, StringComparison.Ordinal)
				|| name.StartsWith(Jargon.Trust, StringComparison.Ordinal)
				|| name.Contains(Jargon.Bank, StringComparison.Ordinal) && !name.Contains(Jargon.Bankruptcy, StringComparison.Ordinal);
		}

		/// <summary>
		/// Signed, notarized, witnessed and similar papers get the final extension.
		/// </summary>
		private static bool IsProducedPaper(string name)
		{
			return name.Contains(Jargon.Sign, StringComparison.Ordinal)
				|| name.Contains(Jargon.Notarize, StringComparison.Ordinal)
				|| name.Contains(Jargon.Notarise, StringComparison.Ordinal)
				|| name.Contains(Jargon.Witness, StringComparison.Ordinal)
				|| name.Contains(Jargon.Confirmation, StringComparison.Ordinal)
				|| name.Contains(Jargon.Naturalization, StringComparison.Ordinal)
				|| name.Contains(Jargon.Immigration, StringComparison.Ordinal)
				|| name.Contains(Jargon.Ticket, StringComparison.Ordinal);
		}

		/// <summary>
		/// These selectors treat any non-Mac computer as a workstation.
		/// </summary>
		private static FrozenSet<string> Picture(IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? WorkstationImage : MacImage;
		}

		private static FrozenSet<string> VideoOf(IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? WorkstationVideo : MacVideo;
		}

		private static FrozenSet<string> Sound(IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? WorkstationAudio : MacAudio;
		}

		private static FrozenSet<string> Sheet(IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? WorkstationSheet : MacSheet;
		}

		private static FrozenSet<string> Account(IFileAuthor author)
		{
			return author.Computer != Computer.Mac ? AccountOnWorkstation : AccountOnMac;
		}
	}
}
