/*
 * Streams every row of the DemOffers table as DemandOffersObject records, each tying a demand and
 * an offer, with their dates and notes, to a matter id. ListAsync passes the SELECT and Parser to
 * LegacyParser.ListAsync, which builds one record per row. The audit columns here are EntDate and
 * EntBy rather than EnteredDate and EnteredBy, so Parser and the SELECT must both use these
 * shorter names for this table.
 */
using System.Runtime.CompilerServices;
using System.Text;

using UniversalMigrator.Domain.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UserDefinedFunctions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record DemandOffersObject : AuditRecord<long>
{
	public required long? Matter_Id { get; init; }
	public required DateTime? Date_Demands { get; init; }
	public required DateTime? Date_Offers { get; init; }
	public required string? Demands_Notes { get; init; }
	public required string? Offers_Notes { get; init; }
	public required string? Demands { get; init; }
	public required string? Offers { get; init; }

	/// <summary>
	/// Appends Matter_Id as a postfix expression after whatever the base display shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(this.Matter_Id)
		;

	/// <summary>
	/// Both dates go through OldIsNull, the matter id goes through DefaultIsNull with 0, and the
	/// four text columns are trimmed. Column and property names differ: DemandNotes fills
	/// Demands_Notes, OffersNotes fills Offers_Notes, Demand fills Demands and Offer fills Offers.
	/// </summary>
	private static DemandOffersObject Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("OfferNo"),
			Matter_Id = Context.TryParseLong("MattId").DefaultIsNull(0),
			Date_Demands = Context.TryParseDateTime("DateDemand").OldIsNull(),
			Date_Offers = Context.TryParseDateTime("DateOffer").OldIsNull(),
			Demands_Notes = Context.TryParseString("DemandNotes", Trim: true),
			Offers_Notes = Context.TryParseString("OffersNotes", Trim: true),
			Demands = Context.TryParseString("Demand", Trim: true),
			Offers = Context.TryParseString("Offer", Trim: true),
			Created_By_UserId = Context.Created_By("EntBy"),
			Updated_By_UserId = Context.Updated_By("LastChangedBy"),
			Created_At_Local = Context.Created_At("EntDate"),
			Updated_At_Local = Context.Updated_At("LastChanged"),
		};

	public static IAsyncEnumerable<DemandOffersObject> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var sql = """
			SELECT
				OfferNo,
				MattId,
				DateDemand,
				DateOffer,
				DemandNotes,
				OffersNotes,
				Demand,
				Offer,
				EntDate,
				EntBy,
				LastChanged,
				LastChangedBy
			FROM DemOffers
			""";

		return LegacyParser.ListAsync(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: sql,
			Token: Token
		);
	}

	public override string ToString()
	{
		var stringBuilder = new StringBuilder();

		stringBuilder.Append(nameof(DemandOffersObject));
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes the seven properties in declaration order after the base members. The nullable dates
	/// and id print as empty when null, because Nullable&lt;T&gt;.ToString returns an empty string
	/// in that case.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Matter_Id));
		builder.Append(" = ");
		builder.Append(this.Matter_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(Date_Demands));
		builder.Append(" = ");
		builder.Append(this.Date_Demands.ToString());
		builder.Append(", ");

		builder.Append(nameof(Date_Offers));
		builder.Append(" = ");
		builder.Append(this.Date_Offers.ToString());
		builder.Append(", ");

		builder.Append(nameof(Demands_Notes));
		builder.Append(" = ");
		builder.Append(this.Demands_Notes);
		builder.Append(", ");

		builder.Append(nameof(Offers_Notes));
		builder.Append(" = ");
		builder.Append(this.Offers_Notes);
		builder.Append(", ");

		builder.Append(nameof(Demands));
		builder.Append(" = ");
		builder.Append(this.Demands);
		builder.Append(", ");

		builder.Append(nameof(Offers));
		builder.Append(" = ");
		builder.Append(this.Offers);

		return true;
	}
}
