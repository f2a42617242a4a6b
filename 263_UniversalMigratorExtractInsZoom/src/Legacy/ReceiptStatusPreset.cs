/*
 * Turns legacy receipt status codes into ReceiptStatus values and lists them as deduplicated
 * preset records. ReceiptStatuses.Parse does the code mapping that Parser applies to each Id.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using UniversalMigrator.Storage.Legacy;

internal static class ReceiptStatuses
{
	public static ReceiptStatus Parse(long? Input)
	{
		// Null, or any code outside 0 to 5, maps to Unknown; for example 3 gives Status_3 and 9
		// gives Unknown.
		return
			Input is null ?
				ReceiptStatus.Unknown :
			Input.Value switch
			{
				0 => ReceiptStatus.Status_0,
				1 => ReceiptStatus.Status_1,
				2 => ReceiptStatus.Status_2,
				3 => ReceiptStatus.Status_3,
				4 => ReceiptStatus.Status_4,
				5 => ReceiptStatus.Status_5,
				_ => ReceiptStatus.Unknown,
			};
	}
}

internal record ReceiptStatusPreset : LegacyRecord<long>
{
	public required ReceiptStatus Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	private static ReceiptStatusPreset Parser(DataReaderParserContext Context)
	{
		ReceiptStatusPreset Output = new()
		{
			Id = Context.TryParseLong(nameof(Id)),
			Subject = ReceiptStatuses.Parse(Context.TryParseLong(nameof(Id))),
		};
		return Output;
	}

	public static IAsyncEnumerable<ReceiptStatusPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string MemberName = nameof(ListAsync);
		// Distinct compares records by value, so repeated rows with the same Id and status yield
		// one preset.
		return LegacyParser
			.ListAsync(ConnectionString, ConnectionType, Parser, MemberName, Token)
			.Distinct();
	}
}
