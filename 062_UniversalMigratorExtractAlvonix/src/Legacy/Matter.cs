/*
 * Reads matter rows from the legacy database. ListAsync hands the connection, the matter select
 * statement and Parser to LegacyParser.ListAsync, which applies Parser to each row. Parser fills
 * every property from a column named in Matter_, and the debugger display adds the internal number
 * and description to what the base record shows.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// One matter row: its internal and external numbers, its status (the stage and the date it was
/// set), its practice area, filing type and office, and who created and last changed it. It reads
/// its columns through the matter column table.
/// </summary>
internal record Matter : LegacyRecord<long>
{
	public required string? DisplayNumber_Internal { get; init; }
	public required string? DisplayNumber_External { get; init; }
	public required string? Description { get; init; }
	/// <summary>
	/// Unlike the other ids, this one is non-nullable and is read through Context.TypeId rather
	/// than TryParseLong.
	/// </summary>
	public required long MatterStatusId { get; init; }
	public required DateTime? MatterStatusDate { get; init; }
	/// <summary>
	/// These three ids are nullable and pass through DefaultIsNull(0) in Parser after parsing.
	/// </summary>
	public required long? PracticeAreaId { get; init; }
	public required long? Custom_Filing_Id { get; init; }
	public required long? OfficeDocumentId { get; init; }
	/// <summary>
	/// The four audit fields are non-nullable and come from the context's creation and update
	/// helpers rather than plain parsing.
	/// </summary>
	public required DateTime Created_At { get; init; }
	public required string Created_By { get; init; }
	public required DateTime Updated_At { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayNumber_Internal).Postfix.Add(Description);

	/// <summary>
	/// Every property is required, so this initializer must set each one, and a new property needs
	/// a line here too.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Matter_.Id),
		DisplayNumber_Internal = Context.TryParseString(Matter_.DisplayNumber_Internal),
		DisplayNumber_External = Context.TryParseString(Matter_.DisplayNumber_External),
		Description = Context.TryParseString(Matter_.Description),
		MatterStatusId = Context.TypeId(Matter_.MatterStatusId),
		MatterStatusDate = Context.TryParseDateTime(Matter_.MatterStatusDate).OldIsNull(),
		PracticeAreaId = Context.TryParseLong(Matter_.PracticeAreaId).DefaultIsNull(0),
		Custom_Filing_Id = Context.TryParseLong(Matter_.Custom_Filing_Id).DefaultIsNull(0),
		OfficeDocumentId = Context.TryParseLong(Matter_.OfficeDocumentId).DefaultIsNull(0),
		Created_At = Context.CreationDate(Matter_.Created_At),
		Created_By = Context.CreatingUserName(Matter_.Created_By),
		Updated_At = Context.UpdateDate(Matter_.Updated_At),
		Updated_By = Context.UpdatingUserName(Matter_.Updated_By),
	};

	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_Matter_Select, Token);
}
