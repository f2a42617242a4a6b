/*
 * Extension members on DataReaderParserContext that turn raw Abacus columns into typed values for
 * the record parsers. Some read a fixed column by default, others pick among candidate column
 * names with BestColumn before parsing, and Who splits combined user and group lists into WhoId
 * values. GetCustomValues gathers every non-standard, non-blank column as a custom value.
 */
using System.Data;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal static class __DataReaderExtensions
{
	extension(DataReaderParserContext This)
	{
		// Slightly different from `function AT_DateTime(x) {return AT_Date(x) + AT_Time(x)}`,
		// since we are dealing with a DateTime in Date, not Date + Time.
		public DateTime When()
		{
			// Candidate names are passed to BestColumn in this order, and the chosen column is
			// parsed as a DateTime.
			var COLUMN = This.BestColumn([ "Date_Scheduled", "u_val12", ]);

			return This.TryParseDateTime(COLUMN);
		}
		public string Where()
		{
			var COLUMN = This.BestColumn([ "where_at", "extern_len", ]);

			return This.TryParseString(COLUMN);
		}
		public string To()
		{
			var COLUMN = This.BestColumn([ "PMemo", "u15",]);

			return This.TryParseString(COLUMN);
		}

		public string From()
		{
			var COLUMN = This.BestColumn([ "loc_code", "extern_wid", ]);

			return This.TryParseString(COLUMN);
		}

		public RecordLink? TryParseRecordLink(string Column)
		{
			var TEXT = This.TryParseString(Column);
			var LINK = RecordLink.Parse(TEXT);

			return LINK;
		}

		public ContactAddress TryParseAddress(string ValueColumn, string? NoteColumn = null)
		{
			var VALUE = This.TryParseString(ValueColumn);
			var NOTE = string.Empty;

			// The note is read only when a note column is named and not blank; otherwise Note
			// stays empty.
			if (NoteColumn is not null && NoteColumn.IsNotBlank())
				NOTE = This.TryParseString(NoteColumn);

			return new()
			{
				Column = ValueColumn,
				Value = VALUE,
				Note = NOTE,
			};
		}

		public string Id(string Column = "U_ID")
			=> This.TryParseString(Column);

		public long PrimaryKey(string Column = "PK")
			=> This.TryParseLong(Column);

		public string SafeId()
		{
			var ID = This.Id();
			var PK = This.PrimaryKey();

			// Both values go through the blank filter with U_ID listed before the PK text, so a
			// row without U_ID still gets an id from its key.
			return new string?[] { ID, PK.ToString(), }.WhereIsNotBlank().Coalesce();
		}
	}

	extension(DataReaderParserContext Context)
	{
		// Keys compare ignoring case; columns in StandardColumns or with a blank value are left
		// out.
		public ImmutableDictionary<string, string> GetCustomValues(ImmutableHashSet<string> StandardColumns)
			=> Context
			.ColumnNames
			.Except(StandardColumns)
			.Select(x => new { x, V = Context.TryParseString(x), })
			.Where(x => x.V.IsNotBlank())
			.Select(x => (x.x, x.V)) // Effectively a Value Tuple.
			.ToImmutableDictionary(x => x.Item1, x => x.Item2, StringComparer.InvariantCultureIgnoreCase);
	}

	extension(DataReaderParserContext This)
	{
		public string ContactId(string Column = "u_id1")
			=> This.TryParseString(Column);

		public string MatterId(string Column = "u_id3")
			=> This.TryParseString(Column);

		public string Operator(string Column = "operator")
			=> This.TryParseString(Column);

		public DateTime Entry(string Column = "Entry")
			=> This.TryParseDateTime(Column);

		// Splits on +, & and |, then drops repeated and blank pieces; e.g. "U1+XL2&U1" gives U1
		// and XL2.
		public ImmutableArray<WhoId> Who(string Column = "Who")
			=> This.TryParseString(Column)
			.Split(["+", "&", "|",], StringSplitOptions.RemoveEmptyEntries)
			.Distinct()
			.Where(x => x.IsNotBlank())
			.Select(x => new WhoId { Id = x, })
			.ToImmutableArray();
	}
}
