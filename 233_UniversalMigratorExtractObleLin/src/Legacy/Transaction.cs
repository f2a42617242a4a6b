/*
 * Reads every row of dbo.TransactionT into init-only Transaction records. ListAsync supplies the
 * SELECT text and the static Parser to LegacyParser.ListAsync, and Parser maps named columns onto
 * the required properties and onto the audit members inherited from AuditRecord<long>. ToString,
 * PrintMembers, Equals and the copy constructor are written out by hand in the shape a record
 * would otherwise generate, and each covers all fifteen declared properties. A new property must
 * be added to Parser, PrintMembers, Equals and the copy constructor together, or formatting,
 * comparison or with-expressions will miss it.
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
/// Deriving from AuditRecord&lt;long&gt; supplies Id, Created_At, Created_By_Login, Updated_At and
/// Updated_By_Login, which Parser sets next to the declared properties.
/// </summary>
record Transaction : AuditRecord<long>
{
    /// <summary>
    /// Filled from LinkedItemCID through DefaultIsNull(0), as TaskCodeId and ActivityCodeId are;
    /// TemplateId takes TryParseLong's result directly.
    /// </summary>
    public required long? InvoiceId { get; init; }
    public required long? TemplateId { get; init; }
    /// <summary>
    /// Produced by TransactionTypes.Parse from the text of the TransactionType column.
    /// </summary>
    public required TransationType TransactionType { get; init; }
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
    public required bool IsActive { get; init; }

    /// <summary>
    /// Record equality compares EqualityContract, so returning typeof(Transaction) keeps a
    /// Transaction from equaling another record type that shares the AuditRecord&lt;long&gt; base.
    /// </summary>
    protected override System.Type EqualityContract => typeof(Transaction);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    /// <summary>
    /// Columns are matched by name, so every string here must also appear in the SELECT built by
    /// ListAsync.
    /// </summary>
    private static Transaction Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("cid"),
            TemplateId = Context.TryParseLong("TransTypesCID"),
            InvoiceId = Context.TryParseLong("LinkedItemCID").DefaultIsNull(0),
            TransactionType = TransactionTypes.Parse(Context.TryParseString("TransactionType", true)),
            Description = Context.Description("Description"),
            KeyFieldId = Context.KeyFieldId("Time_CID"),
            Date = Context.TryParseDateTime("Date").OldIsNull((System.DateTime?)null),
            TimeKeeper = Context.TryParseLong("TimeKeeperCID"),
            TaskCodeId = Context.TryParseLong("TaskCodeCID").DefaultIsNull(0),
            ActivityCodeId = Context.TryParseLong("ActivityCodeCID").DefaultIsNull(0),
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
    /// Builds a SELECT over the whole table with no filter and returns the sequence from
    /// LegacyParser.ListAsync unchanged, passing Parser and the cancellation token along.
    /// </summary>
    public static IAsyncEnumerable<Transaction> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string Sql = @"
SELECT
	cid,
	TransTypesCID,
	TransactionType,
	Description,
	LinkedItemCID,
	Time_CID,
	TimeDescription,
	Date,
	TimeKeeperCID,
	TaskCodeCID,
	ActivityCodeCID,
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
	CPEnabled,
	UseEngagementContactsRolePermissions
FROM
	dbo.TransactionT;
";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    /// <summary>
    /// Wraps the PrintMembers text as "Transaction { ... }"; PrintMembers here always returns true,
    /// so a space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();
        Builder.Append("Transaction { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <summary>
    /// Base members are written first, and ", " is added only when the base reports it wrote
    /// something, so no leading separator appears when it wrote nothing. Nullable values go through
    /// StringBuilder.Append(object), which appends nothing for null: a null InvoiceId with
    /// TemplateId 7 prints as "InvoiceId = , TemplateId = 7". Returning true tells callers that
    /// text was written.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("InvoiceId = ");
        builder.Append(InvoiceId);
        builder.Append(", TemplateId = ");
        builder.Append(TemplateId);
        builder.Append(", TransactionType = ");
        builder.Append(TransactionType);
        builder.Append(", Description = ");
        builder.Append(Description);
        builder.Append(", KeyFieldId = ");
        builder.Append(KeyFieldId);
        builder.Append(", Date = ");
        builder.Append(Date);
        builder.Append(", TimeKeeper = ");
        builder.Append(TimeKeeper);
        builder.Append(", TaskCodeId = ");
        builder.Append(TaskCodeId);
        builder.Append(", ActivityCodeId = ");
        builder.Append(ActivityCodeId);
        builder.Append(", BillRate = ");
        builder.Append(BillRate);
        builder.Append(", BillHours = ");
        builder.Append(BillHours);
        builder.Append(", BillAmount = ");
        builder.Append(BillAmount);
        builder.Append(", BillQuantity = ");
        builder.Append(BillQuantity);
        builder.Append(", IsBillable = ");
        builder.Append(IsBillable);
        builder.Append(", IsActive = ");
        builder.Append(IsActive);
        return true;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a reference match returns true at once; otherwise
    /// base.Equals must pass before the fifteen properties are compared in order. This depends on
    /// base.Equals returning false for a null other, since other's properties are read right after
    /// it.
    /// </summary>
    public virtual bool Equals(Transaction? other)
        => object.ReferenceEquals(this, other)
            || base.Equals((AuditRecord<long>?)other)
                && EqualityComparer<long?>.Default.Equals(InvoiceId, other.InvoiceId)
                && EqualityComparer<long?>.Default.Equals(TemplateId, other.TemplateId)
                && EqualityComparer<TransationType>.Default.Equals(TransactionType, other.TransactionType)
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
                && EqualityComparer<bool>.Default.Equals(IsBillable, other.IsBillable)
                && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive);

    /// <summary>
    /// With-expressions reach this through the record's clone; SetsRequiredMembers lets it run
    /// without an initializer for the required properties, and base(original) copies the inherited
    /// members first.
    /// </summary>
    [SetsRequiredMembers]
    protected Transaction(Transaction original)
        : base(original)
    {
        InvoiceId = original.InvoiceId;
        TemplateId = original.TemplateId;
        TransactionType = original.TransactionType;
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
        IsActive = original.IsActive;
    }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so this constructor
    /// is what lets Parser write new() { ... }.
    /// </summary>
    public Transaction() { }
}
