namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// One note of a matter's note grid: its text (HTML), the user who wrote it and its audit stamps,
/// dates as Unix seconds and users as their ids.
/// </summary>
public record MatterNoteJson : JsonRecord<long>
{
	public long? Matter_Id { get; init; }
	public string? Text { get; init; }
	public UserRefJson? User { get; init; }
	public long? Created_Date { get; init; }
	public long? Updated_Date { get; init; }
	public long? Updated_By { get; init; }
	public long? DeletedDate { get; init; }
	public long? DeletedBy { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Matter_Id);
}
