using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

/// <summary>
/// Stores contact names and addresses.
/// <para>Displayed in Contact lists and during selection in the Matters > Participating Users and Matter Contacts grids.</para>
/// </summary>
internal record ContactAddress : LegacyRecord<long>
{
	/// <summary>
	/// First/Given name of individual.
	/// </summary>
	public required string Name_First { get; init; }

	/// <summary>
	/// Middle name or initial of individual.
	/// </summary>
	public required string Name_Middle { get; init; }

	/// <summary>
	/// Last name.
	/// </summary>
	public required string Name_Last { get; init; }

	/// <summary>
	/// Used for all people's titles. Example values include "Mr.", "Ms.", "Miss.", "Madam.", and "Sir.".
	/// </summary>
	public required string Title { get; init; }

	/// <summary>
	/// Used for people's job titles. Appears after the name. Example values include "Esq." and "PhD.".
	/// </summary>
	public required string Suffix { get; init; }

	/// <summary>
	/// Name of person's company. Used for generating letterhead.
	/// </summary>
	public required string Company { get; init; }

	/// <summary>
	/// 'Attention:' person's last name. Optional field, used only for outgoing correspondence. It is inserted into letters when generating form letters. Normally it should be left blank.
	/// </summary>
	public required string AttLast { get; init; }

	/// <summary>
	/// 'Attention:' person's position. Optional field, used only for outgoing correspondence. It is inserted into letters when generating form letters. Normally it should be left blank.
	/// </summary>
	public required string AttPosition { get; init; }

	/// <summary>
	/// First line of street address.
	/// </summary>
	public required string Address_Line1 { get; init; }

	/// <summary>
	/// Second line of street address.
	/// </summary>
	public required string Address_Line2 { get; init; }

	/// <summary>
	/// City name.
	/// </summary>
	public required string Address_City { get; init; }

	/// <summary>
	/// Province or state.
	/// </summary>
	public required string Address_Region { get; init; }

	/// <summary>
	/// Postal code.
	/// </summary>
	public required string Address_PostalCode { get; init; }

	/// <summary>
	/// Country name.
	/// </summary>
	public required string Address_Country { get; init; }

	/// <summary>
	/// Work phone.
	/// </summary>
	public required string Phone_Work { get; init; }

	/// <summary>
	/// Home phone.
	/// </summary>
	public required string Phone_Home { get; init; }

	/// <summary>
	/// Mobile phone.
	/// </summary>
	public required string Phone_Cell { get; init; }

	/// <summary>
	/// Car phone.
	/// </summary>
	public required string Phone_Car { get; init; }

	/// <summary>
	/// Pager phone.
	/// </summary>
	public required string Phone_Pager { get; init; }

	/// <summary>
	/// Work fax.
	/// </summary>
	public required string Fax_Work { get; init; }

	/// <summary>
	/// Home fax.
	/// </summary>
	public required string Fax_Home { get; init; }

	/// <summary>
	/// E-Mail address.
	/// </summary>
	public required string Email_Work { get; init; }

	/// <summary>
	/// Alternative E-Mail address.
	/// </summary>
	public required string Email_Home { get; init; }

	/// <summary>
	/// Internet web page.
	/// </summary>
	public required string Work_Website { get; init; }

	/// <summary>
	/// Adds the name parts and company so a record can be told apart in the debugger without
	/// expanding every address and phone field.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([Name_First, Name_Middle, Name_Last, Company]);
	}

	/// <summary>
	/// Determines if this record is for a person, or for an organization and is presumed to be  a company if the first and last name values aren't filled but company is.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this is likely a company; otherwise, <c>false</c>.
	/// </returns>
	public bool IsLikelyACompany()
	{
		// Returns true whenever Name_First is blank, whatever Name_Last and Company hold. For
		// example, first "", last "Smith", company "" gives true.
		return (Name_First.IsBlank() && Name_Last.IsBlank()) || Name_First.IsBlank();
	}

	/// <summary>
	/// Gives a display name for a record classed as a company, and the fixed text "Appellee" for
	/// any other record.
	/// </summary>
	public string IsLikelyACompany_Name()
	{
		if (IsLikelyACompany())
		{
			// Takes the first non-blank value of Name_Last, then Company. For example, last "",
			// company "Acme" gives "Acme". The null-forgiving operator assumes at least one of the
			// two is filled.
			return new String[] { Name_Last, Company }.WhereIsNotBlank().Coalesce()!;
		}
		else
		{
			return "Appellee";
		}
	}

	/// <summary>
	/// Maps table columns to properties by name, and several names don't match their meaning.
	/// Fax_Home reads "phonehome2", Phone_Car reads "phonehome3", and Email_Home reads "primary".
	/// Every text column allows blanks, so no field is rejected for being empty.
	/// </summary>
	private static ContactAddress Parser(DataReaderParserContext Context)
	{
		return new ContactAddress
		{
			Id = Context.TryParseLong("id"), // "ContactAddresses.id = 0+"
			Name_Last = Context.TryParseString("last", AllowBlank: true),
			Title = Context.TryParseString("title", AllowBlank: true),
			Name_First = Context.TryParseString("first", AllowBlank: true),
			Name_Middle = Context.TryParseString("middle", AllowBlank: true),
			Suffix = Context.TryParseString("suffix", AllowBlank: true),
			AttLast = Context.TryParseString("last2", AllowBlank: true),
			AttPosition = Context.TryParseString("postitle", AllowBlank: true),
			Address_Line1 = Context.TryParseString("address1", AllowBlank: true),
			Address_Line2 = Context.TryParseString("address2", AllowBlank: true),
			Company = Context.TryParseString("organization", AllowBlank: true),
			Address_City = Context.TryParseString("city", AllowBlank: true),
			Address_Region = Context.TryParseString("region", AllowBlank: true),
			Address_PostalCode = Context.TryParseString("postalcode", AllowBlank: true),
			Address_Country = Context.TryParseString("country", AllowBlank: true),
			Phone_Work = Context.TryParseString("phonework", AllowBlank: true),
			Phone_Home = Context.TryParseString("phonehome", AllowBlank: true),
			Fax_Work = Context.TryParseString("phonefax", AllowBlank: true),
			Fax_Home = Context.TryParseString("phonehome2", AllowBlank: true),
			Phone_Cell = Context.TryParseString("phonecell", AllowBlank: true),
			Phone_Car = Context.TryParseString("phonehome3", AllowBlank: true),
			Phone_Pager = Context.TryParseString("phonepager", AllowBlank: true),
			Email_Work = Context.TryParseString("email", AllowBlank: true),
			Email_Home = Context.TryParseString("primary", AllowBlank: true),
			Work_Website = Context.TryParseString("website", AllowBlank: true)
		};
	} // Parser

	/// <summary>
	/// Lists all records in the <c>ContactAddresses</c> table.
	/// </summary>
	public static IAsyncEnumerable<ContactAddress> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Every column named here has to match a name read in Parser. Removing one, or renaming
		// it, breaks parsing of every row.
		const String COMMAND_TEXT =
			"""
			select id, last, title, first, middle, suffix, last2, postitle, address1, address2, organization, city, region, postalcode, country, phonework, phonehome, phonefax, phonehome2, phonecell, phonehome3, phonepager, email, primary, website
			from ContactAddresses
			""";

		// Returns a lazy async stream, so the query runs only when the caller enumerates the
		// result.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, COMMAND_TEXT, Token);
	}

	/// <summary>
	/// Prints the type as "ContactAddressDetail", not the record's own name.
	/// </summary>
	public override String ToString()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append("ContactAddressDetail").Append(" { ");

		// PrintMembers here always returns true, so a space always comes before the closing brace.
		if (PrintMembers(sb)) sb.Append(' ');

		sb.Append('}');

		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator goes in only when the base type wrote members of its own, which keeps the
		// output free of a leading comma.
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append("First = ").Append(Name_First);
		builder.Append(", Middle = ").Append(Name_Middle);
		builder.Append(", Last = ").Append(Name_Last);
		builder.Append(", Title = ").Append(Title);
		builder.Append(", Suffix = ").Append(Suffix);
		builder.Append(", Company = ").Append(Company);
		builder.Append(", AttLast = ").Append(AttLast);
		builder.Append(", AttPosition = ").Append(AttPosition);
		builder.Append(", Address_Line1 = ").Append(Address_Line1);
		builder.Append(", Address_Line2 = ").Append(Address_Line2);
		builder.Append(", Address_City = ").Append(Address_City);
		builder.Append(", Address_Region = ").Append(Address_Region);
		builder.Append(", Address_PostalCode = ").Append(Address_PostalCode);
		builder.Append(", Address_Country = ").Append(Address_Country);
		builder.Append(", Phone_Work = ").Append(Phone_Work);
		builder.Append(", Phone_Home = ").Append(Phone_Home);
		builder.Append(", Phone_Cell = ").Append(Phone_Cell);
		builder.Append(", Phone_Car = ").Append(Phone_Car);
		builder.Append(", Phone_Pager = ").Append(Phone_Pager);
		builder.Append(", Fax_Work = ").Append(Fax_Work);
		builder.Append(", Fax_Home = ").Append(Fax_Home);
		builder.Append(", Email_Work = ").Append(Email_Work);
		builder.Append(", Email_Home = ").Append(Email_Home);
		builder.Append(", Work_Website = ").Append(Work_Website);
		return true;
	}
}
