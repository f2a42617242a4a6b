/*
 * Turns rows of the legacy diary table into immutable Diary records. ListAsync selects every row
 * and passes the query, with the private Parser, to LegacyParser.ListAsync. Parser decodes the
 * numeric type code, status, linked ids, four dates, start time, duration, description, two flag
 * words and an array of user fields. Subject, ContactName, PhoneNumber and IsOutbound are
 * expression-bodied, so they are computed from that array and Flags2 on each access.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using ExtractData = UniversalMigrator.Extract.PcLaw2021.Data.ExtractData;
namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

record Diary : LegacyRecord<long> {
    public required RecordStatus Status { get; init; }
    public required DiaryType Type { get; init; }
    public required long? MatterId { get; init; }
    public required long? DiaryCategoryId { get; init; }
    public required DateOnly? Due_At { get; init; }
    public required DateOnly? Remind_At { get; init; }
    public required DateOnly? Entered_At { get; init; }
    public required DateOnly? Completed_At { get; init; }
    public required bool Completed { get; init; }
    public required long? LocationId { get; init; }
    public required long? TaskCategoryId { get; init; }
    public required TimeSpan Start_At { get; init; }
    public required TimeSpan Duration { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Subject, ContactName and PhoneNumber read positions 1, 3 and 5 of this array, so other
    /// positions are reachable only through the array itself.
    /// </summary>
    public required ImmutableArray<string> UserFields2 { get; init; }
    public required long Flags1 { get; init; }
    public required long Flags2 { get; init; }
    /// <summary>
    /// Each of these reads one position through TryGetValue and passes it to Coalesce, so a change
    /// in the array layout means changing the index here.
    /// </summary>
    public string Subject => UserFields2.TryGetValue(1).Coalesce();
    public string ContactName => UserFields2.TryGetValue(3).Coalesce();
    public string PhoneNumber => UserFields2.TryGetValue(5).Coalesce();
    /// <summary>
    /// Only bit 0 of Flags2 is tested: Flags2 = 5 (binary 101) gives true, and Flags2 = 4 (binary
    /// 100) gives false.
    /// </summary>
    public bool IsOutbound => (Flags2 & 1L) != 0;
    static Diary Parser(DataReaderParserContext Context) {
        // Codes 0 to 9 map one-to-one onto DiaryType members. Any other value, such as 10 or -1,
        // falls to DiaryType.Unknown.
        var diaryType = Context.TryParseLong(ExtractData.Fields.Diary.Type) switch {
            0 => DiaryType.Event,
            1 => DiaryType.Unknown1,
            2 => DiaryType.PhoneCall,
            3 => DiaryType.Unknown3,
            4 => DiaryType.Unknown4,
            5 => DiaryType.Unknown5,
            6 => DiaryType.Note,
            7 => DiaryType.Unknown7,
            8 => DiaryType.Unknown8,
            9 => DiaryType.PhoneMessage,
            _ => DiaryType.Unknown
        };
        // The matter, category, location and task category ids pass through ZeroIsNull, while Id
        // and both flag words keep the raw value. Duration is read with TimeSpanFormat.Hours,
        // while Start_At uses the PcLaw time parser.
        return new() {
            Id = Context.TryParseLong(ExtractData.Fields.Diary.RECNUM),
            Type = diaryType,
            Status = PcLawParser.TryParseRecordStatus(Context, ExtractData.Fields.Diary.Status),
            MatterId = Context.TryParseLong(ExtractData.Fields.Diary.ClientMatter).ZeroIsNull(),
            DiaryCategoryId = Context.TryParseLong(ExtractData.Fields.Diary.DiaryCategory).ZeroIsNull(),
            LocationId = Context.TryParseLong(ExtractData.Fields.Diary.Location).ZeroIsNull(),
            TaskCategoryId = Context.TryParseLong(ExtractData.Fields.Diary.TaskCategory).ZeroIsNull(),
            Due_At = PcLawParser.TryParsePcLawDate(Context, ExtractData.Fields.Diary.Due),
            Remind_At = PcLawParser.TryParsePcLawDate(Context, ExtractData.Fields.Diary.Remind),
            Entered_At = PcLawParser.TryParsePcLawDate(Context, ExtractData.Fields.Diary.EnterDate),
            Completed_At = PcLawParser.TryParsePcLawDate(Context, ExtractData.Fields.Diary.CompletedDate),
            Completed = Context.TryParseBool(ExtractData.Fields.Diary.Completed),
            Description = Context.TryParseString(ExtractData.Fields.Diary.Description, allowNull: true),
            Duration = Context.TryParseTimeSpan(ExtractData.Fields.Diary.Duration, TimeSpanFormat.Hours),
            Start_At = PcLawParser.TryParsePcLawTimeSpan(Context, ExtractData.Fields.Diary.StartTime),
            Flags1 = Context.TryParseLong(ExtractData.Fields.Diary.Flags1),
            Flags2 = Context.TryParseLong(ExtractData.Fields.Diary.Flags2),
            UserFields2 = PcLawParser.TryParsePcLawStringArray(Context, ExtractData.Fields.Diary.UserFields),
        };
    }
    public static IAsyncEnumerable<Diary> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // The query has no where clause, so rows of every Status come back, and any filtering is
        // left to the caller.
        var sql = $"select * from [{ExtractData.Tables.Diary}]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
