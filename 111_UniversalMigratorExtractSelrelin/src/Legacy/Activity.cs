/*
 * Loads every row of the ACTIVITY table as an Activity record. ListAsync hands LegacyParser a
 * whole-table query together with Parser, which builds one record per row from the column names in
 * Column. Parser reads the raw activity type code once, keeps it, and also maps it through
 * ActivityTypes.Parse. User and matter ids go through ZeroIsNull. Both the start and end dates are
 * combined from the StartDate column with a separate time column.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record Activity : LegacyRecord<long>
{
    /// <summary>
    /// Names of the ACTIVITY table's columns; each name is its member's own.
    /// </summary>
    private static class Column
    {
        public const string Id = nameof(Id);
        public const string UserId = nameof(UserId);
        public const string MatterId = nameof(MatterId);
        public const string ActivityTypeId = nameof(ActivityTypeId);
        public const string StartDate = nameof(StartDate);
        public const string StartTime = nameof(StartTime);
        public const string EndTime = nameof(EndTime);
        public const string Hours = nameof(Hours);
        public const string Completed = nameof(Completed);
        public const string CategoryId = nameof(CategoryId);
        public const string FundingId = nameof(FundingId);
        public const string CaseActivityId = nameof(CaseActivityId);
        public const string Subject = nameof(Subject);
        public const string Description = nameof(Description);
        public const string Updated_At = nameof(Updated_At);
    }

    public required long? UserId { get; init; }
    public required long? MatterId { get; init; }
    public required DateTime StartDate { get; init; }
    /// <summary>
    /// Takes its date from the StartDate column and only its time from EndTime, so its day comes
    /// from the same column as StartDate.
    /// </summary>
    public required DateTime EndDate { get; init; }
    public required TimeSpan? Hours { get; init; }
    public required bool Completed { get; init; }
    public required string? ActivityTypeId { get; init; }
    /// <summary>
    /// Derived from ActivityTypeId: a null or unrecognised code gives ActivityType.Unknown, while
    /// ActivityTypeId keeps the raw text.
    /// </summary>
    public required ActivityType ActivityType { get; init; }
    public required string? CategoryId { get; init; }
    public required string? FundingId { get; init; }
    public required string? CaseActivityId { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required DateTime Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base display builder with Id and then Subject.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Subject);
    }

    private static Activity Parser(DataReaderParserContext Context)
    {
        // Read once so that ActivityTypeId and ActivityType both come from the same value.
        string? RawActivityTypeId = Context.TryParseString(Column.ActivityTypeId, true);
        ActivityType ActivityType = ActivityTypes.Parse(RawActivityTypeId);
        return new Activity
        {
            Id = Context.TryParseLong(Column.Id),
            UserId = Context.TryParseLong(Column.UserId).ZeroIsNull(),
            MatterId = Context.TryParseLong(Column.MatterId).ZeroIsNull(),
            ActivityTypeId = RawActivityTypeId,
            ActivityType = ActivityType,
            StartDate = Context.TryParseDateTime(Column.StartDate, Column.StartTime),
            EndDate = Context.TryParseDateTime(Column.StartDate, Column.EndTime),
            Hours = Context.TryParseTimeSpan(Column.Hours, TimeSpanFormat.SignedHoursMinutes),
            Completed = Context.TryParseBool(Column.Completed),
            CategoryId = Context.TryParseString(Column.CategoryId, true),
            FundingId = Context.TryParseString(Column.FundingId, true),
            CaseActivityId = Context.TryParseString(Column.CaseActivityId, true),
            Subject = Context.TryParseString(Column.Subject, true),
            Description = Context.TryParseString(Column.Description, true),
            Updated_At = Context.TryParseDateTime(Column.Updated_At)
        };
    }

    public static IAsyncEnumerable<Activity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects every column of every row; Parser picks out the ones it needs by the names in
        // Column.
        string Query = "SELECT * FROM ACTIVITY";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
