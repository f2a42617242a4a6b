/*
 * Defines an immutable record for one row of the Page8_Contact table, keyed by the long Id that
 * comes from LegacyRecord<long>. Each record holds a matter id, three name parts, a default name
 * and a full name, two split-out addresses, and a third address kept as a single text value.
 * ListAsync runs a SELECT * query through LegacyParser.ListAsync and passes the private Parser as
 * the factory that builds one record per row, yielding records as an IAsyncEnumerable. The
 * debugger display shows FullName after whatever the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// Contact record from Page 8 of a matter.
/// Contains name components and formatted addresses for matter contacts.
/// </summary>
internal record Page8_Contact : LegacyRecord<long>
{
	/// <summary>
	/// The backing fields are readonly and are written only by init accessors, so a record's values
	/// are fixed once its object initializer (or a with expression) completes.
	/// </summary>
	private readonly long matterId;
	private readonly string lName1;
	private readonly string lName2;
	private readonly string lName3;
	private readonly string defName;
	private readonly string fullName;
	private readonly string address1Line1;
	private readonly string address1Line2;
	private readonly string address1City;
	private readonly string address1Region;
	private readonly string address1PostalCode;
	private readonly string address2Line1;
	private readonly string address2Line2;
	private readonly string address2City;
	private readonly string address2Region;
	private readonly string address2PostalCode;
	private readonly string address3AllLines;

	public long MatterId
	{
		get
		{
			return matterId;
		}
		init
		{
			matterId = value;
		}
	}
	public string LName1
	{
		get
		{
			return lName1;
		}
		init
		{
			lName1 = value;
		}
	}
	public string LName2
	{
		get
		{
			return lName2;
		}
		init
		{
			lName2 = value;
		}
	}
	public string LName3
	{
		get
		{
			return lName3;
		}
		init
		{
			lName3 = value;
		}
	}
	public string DefName
	{
		get
		{
			return defName;
		}
		init
		{
			defName = value;
		}
	}
	public string FullName
	{
		get
		{
			return fullName;
		}
		init
		{
			fullName = value;
		}
	}
	public string Address1_Line1
	{
		get
		{
			return address1Line1;
		}
		init
		{
			address1Line1 = value;
		}
	}
	public string Address1_Line2
	{
		get
		{
			return address1Line2;
		}
		init
		{
			address1Line2 = value;
		}
	}
	public string Address1_City
	{
		get
		{
			return address1City;
		}
		init
		{
			address1City = value;
		}
	}
	public string Address1_Region
	{
		get
		{
			return address1Region;
		}
		init
		{
			address1Region = value;
		}
	}
	public string Address1_PostalCode
	{
		get
		{
			return address1PostalCode;
		}
		init
		{
			address1PostalCode = value;
		}
	}
	public string Address2_Line1
	{
		get
		{
			return address2Line1;
		}
		init
		{
			address2Line1 = value;
		}
	}
	public string Address2_Line2
	{
		get
		{
			return address2Line2;
		}
		init
		{
			address2Line2 = value;
		}
	}
	public string Address2_City
	{
		get
		{
			return address2City;
		}
		init
		{
			address2City = value;
		}
	}
	public string Address2_Region
	{
		get
		{
			return address2Region;
		}
		init
		{
			address2Region = value;
		}
	}
	public string Address2_PostalCode
	{
		get
		{
			return address2PostalCode;
		}
		init
		{
			address2PostalCode = value;
		}
	}
	public string Address3_AllLines
	{
		get
		{
			return address3AllLines;
		}
		init
		{
			address3AllLines = value;
		}
	}

	/// <summary>
	/// Appends FullName to the Data section of the builder the base class has already filled, and
	/// returns that builder so callers can keep chaining.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
	}

	/// <summary>
	/// Parses a <see cref="Page8_Contact"/> from the data reader.
	/// </summary>
	private static Page8_Contact Parser(DataReaderParserContext Context)
	{
		// Each value is read from the column whose name matches the property, because nameof
		// yields the property name; renaming a property therefore changes the column that is
		// looked up. Id belongs to the base type and is read as a long to match
		// LegacyRecord<long>. Every string column is read the same way, with true as the second
		// argument.
		return new Page8_Contact
		{
			Id             = Context.TryParseLong(nameof(Id)),
			MatterId       = Context.TryParseLong(nameof(MatterId)),
			LName1         = Context.TryParseString(nameof(LName1), true),
			LName2         = Context.TryParseString(nameof(LName2), true),
			LName3         = Context.TryParseString(nameof(LName3), true),
			DefName        = Context.TryParseString(nameof(DefName), true),
			FullName       = Context.TryParseString(nameof(FullName), true),
			Address1_Line1 = Context.TryParseString(nameof(Address1_Line1), true),
			Address1_Line2 = Context.TryParseString(nameof(Address1_Line2), true),
			Address1_City  = Context.TryParseString(nameof(Address1_City), true),
			Address1_Region = Context.TryParseString(nameof(Address1_Region), true),
			Address1_PostalCode = Context.TryParseString(nameof(Address1_PostalCode), true),
			Address2_Line1 = Context.TryParseString(nameof(Address2_Line1), true),
			Address2_Line2 = Context.TryParseString(nameof(Address2_Line2), true),
			Address2_City = Context.TryParseString(nameof(Address2_City), true),
			Address2_Region = Context.TryParseString(nameof(Address2_Region), true),
			Address2_PostalCode = Context.TryParseString(nameof(Address2_PostalCode), true),
			Address3_AllLines = Context.TryParseString(nameof(Address3_AllLines), true)
		};
	}

	/// <summary>
	/// Enumerates all records from Page8_Contact table.
	/// </summary>
	public static IAsyncEnumerable<Page8_Contact> ListAsync(
		string                ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken     Token = default)
	{
		// Parser looks up columns by name rather than by position, so the column order returned by
		// SELECT * does not affect it.
		const string query = "SELECT * FROM Page8_Contact";
		// The cast turns the method group Parser into the DataReaderParserFactory delegate type
		// that LegacyParser.ListAsync expects, and Token is passed through so the caller can
		// cancel the enumeration.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Page8_Contact, DataReaderParserContext>)Parser, query, Token);
	}

	/// <summary>
	/// The string fields are set to null! only to satisfy nullable-reference analysis; their real
	/// values come from object initializers such as the one in Parser, and matterId stays 0 unless
	/// it is set.
	/// </summary>
	public Page8_Contact()
	{
		lName1 = null!;
		lName2 = null!;
		lName3 = null!;
		defName = null!;
		fullName = null!;
		address1Line1 = null!;
		address1Line2 = null!;
		address1City = null!;
		address1Region = null!;
		address1PostalCode = null!;
		address2Line1 = null!;
		address2Line2 = null!;
		address2City = null!;
		address2Region = null!;
		address2PostalCode = null!;
		address3AllLines = null!;
	}
}
