/*
 * Reads the rows of the Mtr table and turns each into an immutable Matter record. ListAsync
 * supplies the SQL and the private Parser delegate to LegacyParser. Parser maps each column by
 * name. It hands the numbered memo columns to ParseComments and the three billing-rate column
 * groups to ParseRates. Values are fetched by column name, so the names used in Parser and its
 * helpers must match those selected in the SQL.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record Matter : LegacyRecord
{
	public required string OriginatingTimekeeper { get; init; }
	public required string AssignedTimekeeper { get; init; }
	public required string Reference { get; init; }
	public required string Remarks { get; init; }
	public required string CompanyName { get; init; }
	public required string ContactName { get; init; }
	public required string AddressLine1 { get; init; }
	public required string AddressLine2 { get; init; }
	public required string AddressLine3 { get; init; }
	public required string AddressCity { get; init; }
	public required string AddressRegion { get; init; }
	public required string AddressPostalCode { get; init; }
	public required string AddressCountry { get; init; }
	public required string Phone1 { get; init; }
	public required ImmutableDictionary<long, string> Comments { get; init; }
	public required ImmutableDictionary<long, MatterRateConfig> EffectiveRates { get; init; }
	public required string AbacusId { get; init; }
	public required string EmailAddress { get; init; }
	public required string ClientCode { get; init; }
	public required string MatterCode { get; init; }

	public required string Archive_Location { get; init; }
	public required string Archive_Box { get; init; }
	public required Boolean IsActive { get; init; }



	/// <summary>
	/// Appends the company name as data and the matter code as postfix to whatever the base builder
	/// already produced.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(CompanyName)
		.Postfix.Add(MatterCode);

	private static Matter Parser(DataReaderParserContext Context) => new()
	{
		OriginatingTimekeeper = Context.TryParseString("orig_tkpr"),
		AssignedTimekeeper = Context.TryParseString("asgn_tkpr"),
		Reference = Context.TryParseString("mref"),
		Remarks = Context.TryParseString("remarks"),

		CompanyName = Context.TryParseString("comp_name"),
		ContactName = Context.TryParseString("cont_name"),
		AddressLine1 = Context.TryParseString("addr_ln1"),
		AddressLine2 = Context.TryParseString("addr_ln2"),
		AddressLine3 = Context.TryParseString("addr_ln3"),
		AddressCity = Context.TryParseString("addr_city"),
		AddressRegion = Context.TryParseString("addr_rgon"),
		AddressPostalCode = Context.TryParseString("addr_pstc"),
		AddressCountry = Context.TryParseString("addr_ctry"),
		Phone1 = Context.TryParseString("phn_1"),

		AbacusId = Context.TryParseString("mattrattr"),
		EmailAddress = Context.TryParseString("pres_email"),

		ClientCode = Context.TryParseString("Code"),
		MatterCode = Context.TryParseString("MCode"),

		IsActive = !Context.TryParseBool("is_disabled"),

		Comments = ParseComments(Context),

		EffectiveRates = ParseRates(Context),

		Archive_Box = Context.TryParseString("Archive_Box"),
		Archive_Location = Context.TryParseString("Archive_Location"),
	};

	private static ImmutableDictionary<long, string> ParseComments(DataReaderParserContext Context)
	{
		Dictionary<long, string> store = [];

		// Index 0 reads the "comments" column and indexes 1 to 19 read memo1 to memo19, matching
		// the twenty columns in the SQL; for example, i = 5 reads memo5 and stores it under key 5.
		for (Int32 i = 0; i < 20; i++)
		{
			String key = i == 0 ? "comments" : $"memo{i}";

			String? value = Context.TryParseString(key);

			// Blank values are skipped, so keys can be sparse: a row with only memo3 filled yields
			// a single entry keyed 3.
			if (value.IsNotBlank())
			{
				store[i] = value;
			}
		}

		return store.ToImmutableDictionary();
	}

	private static ImmutableDictionary<Int64, MatterRateConfig> ParseRates(DataReaderParserContext Context)
	{
		Dictionary<Int64, MatterRateConfig> store = [];

		// Slot i reads btype, bdate, fdate and brtable with the same suffix i. Unlike comments,
		// every slot is stored without a blank check, so the dictionary always has keys 1, 2 and
		// 3.
		for (Int32 i = 1; i <= 3; i++)
		{

			MatterRateConfig config = new()
			{
				Type = Context.TryParseString($"btype{i}"),
				StartDate = Context.TryParseDateTime($"bdate{i}"),
				EndDate= Context.TryParseDateTime($"fdate{i}"),
				RateTable = Context.TryParseLong($"brtable{i}"),
			};

			store[i] = config;
		}

		return store.ToImmutableDictionary();
	}

	public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{

		// Every column that Parser and its helpers read by name must appear in this list, so
		// adding a field means editing both places.
		String sql = """
			SELECT Code
			   , MCode
			   , mref
			   , orig_tkpr
			   , asgn_tkpr
			   , comments
			   , memo1
			   , memo2
			   , memo3
			   , memo4
			   , memo5
			   , memo6
			   , memo7
			   , memo8
			   , memo9
			   , memo10
			   , memo11
			   , memo12
			   , memo13
			   , memo14
			   , memo15
			   , memo16
			   , memo17
			   , memo18
			   , memo19
			   , btype1
			   , bdate1
			   , fdate1
			   , brtable1
			   , btype2
			   , bdate2
			   , fdate2
			   , brtable2
			   , btype3
			   , bdate3
			   , fdate3
			   , brtable3
			   , mattrattr
			   , remarks
			   , is_disabled
			   , comp_name
			   , cont_name
			   , addr_ln1
			   , addr_ln2
			   , addr_ln3
			   , addr_city
			   , addr_rgon
			   , addr_pstc
			   , addr_ctry
			   , phn_1
			   , pres_email
			   , Archive_Location
			   , Archive_Box

			FROM Mtr;
			""";

		// Parser is passed as the per-row mapping delegate, together with the connection details,
		// the query and the cancellation token.
		return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
