/*
 * Reads every row of the postal_addresses table through LegacyParser and turns each row into a
 * PostalAddress. Parser maps the selected columns onto the record. Its data column is read as
 * PostalAddressRawDataJson and passed to Convert, which merges alternate fields and parses text
 * into typed values, yielding a PostalAddressDataJson. The result is an asynchronous sequence that
 * the caller enumerates.
 */
using System.Text;
using System.Data;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

using static LegacyFunctions;

/// <summary>
/// Mirrors the JSON kept in the data column, where every value arrives as text, including flags,
/// the country id and dates.
/// </summary>
internal record PostalAddressRawDataJson
: JsonRecord
{
	public string City { get; init; } = null!;
	public string State { get; init; } = null!;
	public string County { get; init; } = null!;
	public string Country_Id { get; init; } = null!;
	public string Province { get; init; } = null!;
	public string Zip_Code { get; init; } = null!;
	public string Postal_Code { get; init; } = null!;
	public string Phone_Number { get; init; } = null!;
	public string Apartment_Number { get; init; } = null!;
	public string Apartment_Suite_Floor { get; init; } = null!;
	public string Street_Number_And_Name { get; init; } = null!;
	public string Intended { get; init; } = null!;
	public string Physical { get; init; } = null!;
	public string Previous { get; init; } = null!;
	public string Date_From { get; init; } = null!;
	public string Date_To { get; init; } = null!;

	public static PostalAddressDataJson Convert
	(
		PostalAddressRawDataJson Input
	)
	{
		// Region and PostalCode are built from candidate lists in a fixed order, State before
		// Province and Postal_Code before Zip_Code. Blank entries are filtered out before
		// coalescing, so a blank State does not hide a filled Province. Flags are parsed with
		// false passed as the default. Date_To is stored under the name Date_Till.
		return new()
		{
			Phone_Number = Input.Phone_Number.Coalesce(),
			City = Input.City,
			Region = new[]
			{
				Input.State,
				Input.Province
			}.WhereIsNotBlank().Coalesce(),
			PostalCode = new[]
			{
				Input.Postal_Code,
				Input.Zip_Code,
			}.WhereIsNotBlank().Coalesce(),
			County = Input.County,
			Country_Id = Input.Country_Id.Parse().AsLong().TryGetValue(),
			Street_Number_And_Name = Input.Street_Number_And_Name,
			Apartment_Number = Input.Apartment_Number,
			Apartment_Suite_Floor = Input.Apartment_Suite_Floor,
			Intended = Input.Intended.Parse().AsBool().GetValue(false),
			Physical = Input.Physical.Parse().AsBool().GetValue(false),
			Previous = Input.Previous.Parse().AsBool().GetValue(false),
			Date_From = Input.Date_From.Parse().AsDateOnly().TryGetValue(),
			Date_Till = Input.Date_To.Parse().AsDateOnly().TryGetValue()
		};
	}
}

/// <summary>
/// Typed form of the address data. Convert never sets Current_Foreign, so after conversion it keeps
/// the bool default of false.
/// </summary>
internal record PostalAddressDataJson
: JsonRecord
{
	public string? City { get; init; } = null!;
	public string? Region { get; init; } = null!;
	public string? PostalCode { get; init; } = null!;
	public string? County { get; init; } = null!;
	public long? Country_Id { get; init; }
	public string? Phone_Number { get; init; } = null;
	public string? Apartment_Number { get; init; } = null!;
	public string? Apartment_Suite_Floor { get; init; } = null!;
	public string? Street_Number_And_Name { get; init; } = null!;
	public bool Intended { get; init; }
	public bool Physical { get; init; }
	public bool Previous { get; init; }
	public bool Current_Foreign { get; init; }
	public DateOnly? Date_From { get; init; }
	public DateOnly? Date_Till { get; init; }
}

internal record PostalAddress
: LegacyRecord<long>
{
	public required long ParentId { get; init; }
	public required string ParentType { get; init; } = null!;
	public required PostalAddressDataJson Data { get; init; } = null!;
	public required DateTimeOffset? Created_At { get; init; }
	public required DateTimeOffset? Updated_At { get; init; }

	public override DisplayBuilder
	GetDebuggerDisplayBuilder
	(
		DisplayBuilder Builder
	)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// The data column goes through Convert, so the stored JSON is reshaped before the record is
	/// built. parent_type is requested with notNullOrWhiteSpace set.
	/// </summary>
	private static PostalAddress Parser
	(
		DataReaderParserContext Context
	)
	{
		return new()
		{
			Id = Context.Id(nameof(Id)),
			Data =
				Context.Data<PostalAddressRawDataJson, PostalAddressDataJson>
				(
					PostalAddressRawDataJson.Convert,
					nameof(Data)
				),
			ParentId = Context.TryParseLong("parent_id"),
			ParentType = Context.TryParseString("parent_type", notNullOrWhiteSpace: true),
			Created_At = Context.Created_At(nameof(Created_At)),
			Updated_At = Context.Updated_At(nameof(Updated_At))
		};
	}

	public static IAsyncEnumerable<PostalAddress>
	ListAsync
	(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// There is no where or order by clause, so every address row is listed, in whatever order
		// the database returns them.
		const string Command =
			"""
			select 
				[id], [parent_id], [parent_type], [data], [created_at], [updated_at]
			from 
				[postal_addresses]
			""";

		// Parser is handed over as a delegate to map each row that is read, and Token is passed
		// along so the listing can be cancelled.
		return
			LegacyParser.ListAsync
			(
				ConnectionString,
				ConnectionType,
				PostalAddress.Parser,
				Command,
				Token
			);
	}
}
