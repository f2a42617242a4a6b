/*
 * Reads every row of dbo.TransactionSessionT into TransactionSession records and turns the numeric
 * TrxStatus column into a SessionPostingStatus along the way. ListAsync passes the SELECT text and
 * the static Parser to LegacyParser.ListAsync. Parser calls SessionPostingStatuses.Parse for the
 * status and maps the other columns onto required init properties and the audit members from
 * AuditRecord<long>. The hand-written ToString, PrintMembers, Equals and copy constructor each
 * cover all fifteen declared properties in one shared order, which differs from Transaction's
 * order, so any change to the property list must be repeated in each of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// Converts raw TrxStatus codes into SessionPostingStatus values for TransactionSession.Parser.
/// </summary>
internal static class SessionPostingStatuses
{
    /// <summary>
    /// Starts from Unknown and changes it only when a value is present. 1 gives NotPosted and 3
    /// gives Posted; any other code, such as 2 or 0, falls to Unknown just as null does, so an
    /// unmapped code raises no error.
    /// </summary>
    public static SessionPostingStatus Parse(long? Input)
    {
        SessionPostingStatus Result = SessionPostingStatus.Unknown;
        if (Input is not null)
        {
            // GetValueOrDefault is reached only after the null check, so here it returns the
            // actual code.
            Result = Input.GetValueOrDefault() switch
            {
                1 => SessionPostingStatus.NotPosted,
                3 => SessionPostingStatus.Posted,
                _ => SessionPostingStatus.Unknown,
            };
        }
        return Result;
    }
}

/// <summary>
/// Unlike Transaction it has no InvoiceId and adds SessionPostingStatus, and its Id, task and
/// activity values come from differently named columns.
/// </summary>
record TransactionSession : AuditRecord<long>
{
    /// <summary>
    /// Set by SessionPostingStatuses.Parse, so it is Unknown for a null or unmapped TrxStatus.
    /// </summary>
    public required SessionPostingStatus SessionPostingStatus { get; init; }
    public required TransationType TransactionType { get; init; }
    public required bool IsActive { get; init; }
    public required long? TemplateId { get; init; }
    public required string Description { get; init; }
    public required long KeyFieldId { get; init; }
    public required DateTime? Date { get; init; }
    public required long TimeKeeper { get; init; }
    public required long? TaskCodeId { get; init; }
    public required long? ActivityCodeId { get; init; }
    public required decimal? BillRate { get; init; }
    public required TimeSpan? BillHours { get; init; }
    public required decimal? BillAmount { get; init; }
    public required decimal? BillQuantity { get; init; }
    public required bool IsBillable { get; init; }

    /// <summary>
    /// Record equality compares EqualityContract, so a TransactionSession never equals a
    /// Transaction or another record type with the same fields.
    /// </summary>
    protected override System.Type EqualityContract => typeof(TransactionSession);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    /// <summary>
    /// Id comes from TransactionSessionCID, TaskCodeId from ClientTaskCID and ActivityCodeId from
    /// TaskActivityCID. The last two pass through DefaultIsNull(0) and TemplateId does not. Every
    /// column name must also appear in the SELECT that ListAsync builds.
    /// </summary>
    private static TransactionSession Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("TransactionSessionCID"),
            TemplateId = Context.TryParseLong("TransTypesCID"),
            SessionPostingStatus = SessionPostingStatuses.Parse(Context.TryParseLong("TrxStatus")),
            TransactionType = TransactionTypes.Parse(Context.TryParseString("TransactionType", true)),
            Description = Context.Description("Description"),
            KeyFieldId = Context.KeyFieldId("Time_CID"),
            Date = Context.TryParseDateTime("Date").OldIsNull((System.DateTime?)null),
            TimeKeeper = Context.TryParseLong("TimeKeeperCID"),
            TaskCodeId = Context.TryParseLong("ClientTaskCID").DefaultIsNull(0),
            ActivityCodeId = Context.TryParseLong("TaskActivityCID").DefaultIsNull(0),
            BillRate = Context.TryParseDecimal("BillRate"),
            BillHours = Context.TryParseTimeSpan("BillHours", TimeSpanFormat.Hours),
            BillAmount = Context.TryParseDecimal("BillAmount"),
            BillQuantity = Context.TryParseDecimal("BillQuantity"),
            IsBillable = Context.TryParseBool("Billable"),
            IsActive = Context.IsActive("IsActive"),
            Created_At = Context.Created_At("DateCreated"),
            Created_By_Login = Context.Created_By("CreatedBy"),
            Updated_At = Context.Updated_At("ModDate"),
            Updated_By_Login = Context.Created_By("ModUser"),
        };

    /// <summary>
    /// Builds a SELECT over the whole table with no filter and returns LegacyParser.ListAsync's
    /// sequence as is, passing Parser and the token through.
    /// </summary>
    public static IAsyncEnumerable<TransactionSession> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string Sql = @"
SELECT
	TransactionSessionCID,
	PrecedingTransactionSessionCID,
	TransTypesCID,
	TransactionType,
	TrxStatus,
	Description,
	Time_CID,
	TimeDescription,
	Date,
	TimeKeeperCID,
	ClientTaskCID,
	TaskActivityCID,
	BillRate,
	BillHours,
	BillAmount,
	BillQuantity,
	Billable,
	Deleted,
	DateCreated,
	CreatedBy,
	ModDate,
	ModUser,
	LastModUser,
	LastModDate,
	IsActive,
	TransactionSessionUIN,
	RejectionNote,
	CPEnabled
FROM
	dbo.TransactionSessionT;
";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    /// <summary>
    /// Same layout as Transaction.ToString: PrintMembers always returns true, so the output always
    /// ends with " }".
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();
        Builder.Append("TransactionSession { ");
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <summary>
    /// Interpolation replaces the separate Append calls, and a null nullable interpolates as empty
    /// text, so a missing Date prints as "Date = ". Base text comes first, followed by ", " only
    /// when the base reports it wrote something.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append($", ");
        }
        builder.Append($"SessionPostingStatus = {SessionPostingStatus}");
        builder.Append($", TransactionType = {TransactionType}");
        builder.Append($", IsActive = {IsActive}");
        builder.Append($", TemplateId = {TemplateId}");
        builder.Append($", Description = {Description}");
        builder.Append($", KeyFieldId = {KeyFieldId}");
        builder.Append($", Date = {Date}");
        builder.Append($", TimeKeeper = {TimeKeeper}");
        builder.Append($", TaskCodeId = {TaskCodeId}");
        builder.Append($", ActivityCodeId = {ActivityCodeId}");
        builder.Append($", BillRate = {BillRate}");
        builder.Append($", BillHours = {BillHours}");
        builder.Append($", BillAmount = {BillAmount}");
        builder.Append($", BillQuantity = {BillQuantity}");
        builder.Append($", IsBillable = {IsBillable}");
        return true;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a reference match returns true at once; otherwise
    /// base.Equals must return false for a null other, because other's properties are read right
    /// after it in the PrintMembers order.
    /// </summary>
    public virtual bool Equals(TransactionSession? other)
        => object.ReferenceEquals(this, other)
            || base.Equals((AuditRecord<long>?)other)
                && EqualityComparer<SessionPostingStatus>.Default.Equals(SessionPostingStatus, other.SessionPostingStatus)
                && EqualityComparer<TransationType>.Default.Equals(TransactionType, other.TransactionType)
                && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive)
                && EqualityComparer<long?>.Default.Equals(TemplateId, other.TemplateId)
                && EqualityComparer<string>.Default.Equals(Description, other.Description)
                && EqualityComparer<long>.Default.Equals(KeyFieldId, other.KeyFieldId)
                && EqualityComparer<DateTime?>.Default.Equals(Date, other.Date)
                && EqualityComparer<long>.Default.Equals(TimeKeeper, other.TimeKeeper)
                && EqualityComparer<long?>.Default.Equals(TaskCodeId, other.TaskCodeId)
                && EqualityComparer<long?>.Default.Equals(ActivityCodeId, other.ActivityCodeId)
                && EqualityComparer<decimal?>.Default.Equals(BillRate, other.BillRate)
                && EqualityComparer<TimeSpan?>.Default.Equals(BillHours, other.BillHours)
                && EqualityComparer<decimal?>.Default.Equals(BillAmount, other.BillAmount)
                && EqualityComparer<decimal?>.Default.Equals(BillQuantity, other.BillQuantity)
                && EqualityComparer<bool>.Default.Equals(IsBillable, other.IsBillable);

    /// <summary>
    /// With-expressions reach this through the record's clone; SetsRequiredMembers allows the call
    /// without an initializer, and base(original) copies the inherited members before these
    /// fifteen.
    /// </summary>
    [SetsRequiredMembers]
    protected TransactionSession(TransactionSession original)
        : base(original)
    {
        SessionPostingStatus = original.SessionPostingStatus;
        TransactionType = original.TransactionType;
        IsActive = original.IsActive;
        TemplateId = original.TemplateId;
        Description = original.Description;
        KeyFieldId = original.KeyFieldId;
        Date = original.Date;
        TimeKeeper = original.TimeKeeper;
        TaskCodeId = original.TaskCodeId;
        ActivityCodeId = original.ActivityCodeId;
        BillRate = original.BillRate;
        BillHours = original.BillHours;
        BillAmount = original.BillAmount;
        BillQuantity = original.BillQuantity;
        IsBillable = original.IsBillable;
    }

    /// <summary>
    /// The copy constructor removes the implicit parameterless one, and Parser's new() { ... }
    /// needs this constructor.
    /// </summary>
    public TransactionSession() { }
}
