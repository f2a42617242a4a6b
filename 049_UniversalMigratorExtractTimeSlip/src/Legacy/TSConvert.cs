/*
 * Turns raw TimeSlips column values into CLR values. Descriptions can arrive either as strings or
 * as byte blocks, so both decoders run and the longest text is kept. The other helpers read ids,
 * flags and classifications as longs, and read day-serial integers as dates.
 */
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal static class TSConvert
{
	public static string TsDescription(
		this DataReaderParserContext Context,
		string Field = "Description")
	{
		var RawValue = Context.DataReader[Field];
		// Each decoder is wrapped in Retry with one attempt and a default of empty text. The
		// decoder that does not match the raw type, or that throws, gives empty text.
		// OrderByDescending is stable, so on equal lengths the string result stays first.
		return new Func<string?>[]
			{
				() => TsDescriptions.FromString(RawValue),
				() => TsDescriptions.FromBytes(RawValue),
			}
			.Select(x => new
			{
				Factory = x,
				Value = Retry.WithAction(() => x.Invoke())
					.DefaultIs("")
					.Try(1)
					.Invoke(default),
			})
			.Select(v => v.Value!)
			.ToList()
			.OrderByDescending(x => x.Length)
			.Coalesce()!;
	}
	static class TsDescriptions
	{
		public static Encoding Encoding { get; } = Encoding.ASCII;
		/// <summary>
		/// The length is read little-endian from bytes 6 and 7: bytes 44 and 1 give 44×1 + 1×256 =
		/// 300.
		/// </summary>
		public static int Index1 { get; } = 6;
		public static int Index2 { get; } = 7;
		public static int Index1M { get; } = 1;
		public static int Index2M { get; } = 256;
		public static int Start { get; } = 8; // The 9th (not-NULL) byte per experience with the data
		public static string? FromString(
			object RawValue)
		{
			var Value = "";
			if (RawValue is string RawString)
			{
				// ASCII encoding turns any non-ASCII character into a question mark. A string
				// shorter than Start makes the slice throw, which the caller turns into empty
				// text.
				var Array = Encoding.GetBytes(RawString);
				var Array0 = Array[Start..];
				// FirstOrDefault gives null when there is no NUL byte, so the whole remainder is
				// kept.
				var Index = Array0
					.WithIndexes()
					.Where(x => x.Item == default(byte))
					.Select(x => (int?)x.Index)
					.FirstOrDefault();
				// A NUL at position 0 gives 0, which yields an empty text.
				if (Index.HasValue)
				{
					Array0 = Array0[..Index.Value];
				}
				// Only the text before the first NUL is kept.
				var TrueString = Encoding.GetString(Array0);
				Value = TrueString;
			}
			return Value;
		}
		public static string? FromBytes(
			object RawValue)
		{
			var ByteString = "";
			if (RawValue is byte[] Raw)
			{
				// These are integrals that together tell the stringlength (excl the data below)
				var _b = Raw[Index1] * Index1M;
				var _c = Raw[Index2] * Index2M;
				var _d = _b + _c;
				// The slice end is exclusive, so a length of 300 gives Index 307 and keeps the 299
				// bytes from 8 to 306. A length of 0 gives an end before Start, and the slice
				// throws.
				var Index = Start + _d - 1;
				var Text = Raw[Start..Index];
				ByteString = Encoding.GetString(Text);
			}
			// Ad hoc known data bugs
			{
				// This cleanup runs for every input, including the empty text left when the raw
				// value is not a byte array.
				ByteString = ByteString
					.Replace(
						$"__________",
						$"",
						StringComparison.InvariantCultureIgnoreCase);
				ByteString = ByteString.Trim();
			}
			return ByteString;
		}
	}
	public static long TryParseRecordId(
		this DataReaderParserContext Context,
		string Field = "RecordID")
		=> Context.TryParseLong(Field);
	/// <summary>
	/// The parsed long goes through ZeroIsNull, so this is the only parser here that can return
	/// null.
	/// </summary>
	public static long? TryParseForeignKey(
		this DataReaderParserContext Context,
		string Field)
		=> Context.TryParseLong(Field).ZeroIsNull();
	public static long TryParseClassification(
		this DataReaderParserContext Context,
		string Field = "classification")
		=> Context.TryParseLong(Field);
	public static long TryParseFlags(
		this DataReaderParserContext Context,
		string Field = "Flags")
		=> Context.TryParseLong(Field);
	public static DateTime TryParseStartDate(
		this DataReaderParserContext Context,
		string Field = "StartDate")
		=> Context.TryParseDate(Field);
	public static DateTime TryParseEndDate(
		this DataReaderParserContext Context,
		string Field = "EndDate")
		=> Context.TryParseDate(Field);
	public static DateTime TryParseDate(
		this DataReaderParserContext Context,
		string Field = "Date")
		=> TryParseDate(Context.TryParseInt(Field));
	/// <summary>
	/// The date is a day serial: 1 gives 1899-12-31, 2 gives 1900-01-01 and 0 gives 1899-12-30.
	/// </summary>
	public static DateTime TryParseDate(
		int Date)
		=> new DateTime(1899, 12, 31).AddDays(Date - 1);
}
