/*
 * Maps rows of the PresetVehicleModel table into immutable records. ListAsync hands the query and
 * the private Parser to LegacyParser.ListAsync, and Parser fills each record from one row's id,
 * make, reference, subject and audit columns. ToString and PrintMembers render a record as text.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PresetVehicleModel : LegacyBase
{
	public required string ReferenceCode { get; init; }

	public required string Subject { get; init; }

	public required long? MakeId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(
				ReferenceCode,
				Subject);

	private static PresetVehicleModel Parser(DataReaderParserContext Context)
	{
		var Result = new PresetVehicleModel
		{
			Id = Context.TryParseLong("id"),
			MakeId = Context.TryParseLong("make_id")
				.ZeroIsNull(),
			ReferenceCode = Context.TryParseString("refNo")!,
			Subject = Context.TryParseString("subject")!,
			Created_ById = Context.TryParseLong("createId"),
			Created_At = Context.TryParseDateTime("createDate")
				.OldIsNull(),
			Updated_ById = Context.TryParseLong("updateId"),
			Updated_At = Context.TryParseDateTime("updateDate")
				.OldIsNull()
		};

		return Result;
	}

	public static IAsyncEnumerable<PresetVehicleModel> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// NOLOCK reads without taking shared locks, so rows being changed may show up uncommitted;
		// ORDER BY [id] fixes the order in which records are yielded.
		const String SqlCommand = "SELECT * FROM [dbo].[PresetVehicleModel] WITH (NOLOCK) ORDER BY [id];";
		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			SqlCommand,
			Token);
	}

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append("PresetVehicleModel");
		builder.Append(" {");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// The ", " goes in only when the base printed members, so the fields never start with a
		// stray separator. With ReferenceCode A1, Subject Sedan and no make, the tail reads
		// "ReferenceCode = A1, Subject = Sedan, MakeId = " because a null long? prints as empty.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("ReferenceCode = ");
		builder.Append(ReferenceCode);
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", MakeId = ");
		builder.Append(MakeId.ToString());
		return true;
	}
}
