/*
 * Maps rows from a legacy practice database into WorkItemEntry records. ListAsync gets the query
 * text from ListsExtensions.WorkItemEntry.List() and hands it, with the private Parser delegate,
 * to LegacyParser.ListAsync, which returns the records as an async sequence. Parser finds each
 * column through a ListsExtensions.WorkItemEntry accessor. It fills both the work-item fields and
 * the audit fields inherited from AuditRecord<long>.
 */
using System;
using System.Threading;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// Every property is required and init-only, so an instance can only be created by setting all of
/// them at once, as Parser does.
/// </summary>
internal record WorkItemEntry : AuditRecord<long>
{
    public required long? MatterId { get; init; }
    public required long? EmployeeId { get; init; }
    public required long? TaskEntryTypeId { get; init; }
    public required bool IsDeleted { get; init; }
    public required WorkItemEntryType Type { get; init; }
    public required WorkItemEntryStatus Status { get; init; }
    public required BillableType Billable { get; init; }
    public required DateTime Date { get; init; }
    public required string? ReferenceCode { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required decimal? Units { get; init; }
    public required TimeSpan? Duration { get; init; }
    public required decimal Rate { get; init; }
    public required decimal Tax { get; init; }
    public required decimal Total { get; init; }
    /// <summary>
    /// Kept separate from Total: Parser reads it through IfNotNull with TryParseDecimal as the
    /// parsing delegate, while Total is parsed directly.
    /// </summary>
    public required decimal? Total_Override { get; init; }

    /// <summary>
    /// Adds the entry type, description and billable type to the base display; note that the Status
    /// slot shows Billable, not the Status property.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Description).Status.Add(Billable);

    /// <summary>
    /// Builds one record from the current row and is passed as a delegate to
    /// LegacyParser.ListAsync. MatterId, TaskEntryTypeId, Duration and Units go through
    /// DefaultIsNull with a zero value, but EmployeeId does not. Description is read from the
    /// column named by Data(), and Duration is parsed in minutes.
    /// </summary>
    private static WorkItemEntry Parser(System.Data.DataReaderParserContext Context) => new()
    {
        Id = Context.Id(ListsExtensions.WorkItemEntry.Id()),
        MatterId = Context.TryParseLong(ListsExtensions.WorkItemEntry.MatterId()).DefaultIsNull(0L),
        EmployeeId = Context.TryParseLong(ListsExtensions.WorkItemEntry.EmployeeId()),
        TaskEntryTypeId = Context.TryParseLong(ListsExtensions.WorkItemEntry.TaskEntryTypeId()).DefaultIsNull(0L),
        IsDeleted = Context.IsDeleted(ListsExtensions.WorkItemEntry.IsDeleted()),
        Type = WorkItemEntryTypes.Parse(Context.TryParseLong(ListsExtensions.WorkItemEntry.Type())),
        Status = WorkItemEntryStatuses.Parse(Context.TryParseLong(ListsExtensions.WorkItemEntry.Status())),
        Billable = BillableTypes.Parse(Context.TryParseLong(ListsExtensions.WorkItemEntry.Billable())),
        ReferenceCode = Context.TryParseString(ListsExtensions.WorkItemEntry.ReferenceCode(), true),
        Subject = Context.TryParseString(ListsExtensions.WorkItemEntry.Subject(), true),
        Description = Context.TryParseString(ListsExtensions.WorkItemEntry.Data(), true),
        Date = Context.TryParseDateTime(ListsExtensions.WorkItemEntry.Date()),
        Duration = Context.TryParseTimeSpan(ListsExtensions.WorkItemEntry.Duration(), TimeSpanFormat.Minutes).DefaultIsNull(TimeSpan.Zero),
        Units = Context.TryParseDecimal(ListsExtensions.WorkItemEntry.Units()).DefaultIsNull(0M),
        Rate = Context.TryParseDecimal(ListsExtensions.WorkItemEntry.Rate()),
        Tax = Context.TryParseDecimal(ListsExtensions.WorkItemEntry.Tax()),
        Total = Context.TryParseDecimal(ListsExtensions.WorkItemEntry.Total()),
        Total_Override = Context.IfNotNull<decimal>(ListsExtensions.WorkItemEntry.Total_Override(), IDataReaderParserContextExtensionsSafe.TryParseDecimal),
        UniqueId = Context.UniqueId(ListsExtensions.WorkItemEntry.UniqueId()),
        Created_At = Context.CreatedOn(ListsExtensions.WorkItemEntry.CreatedOn()),
        Updated_At = Context.LastUpdatedOn(ListsExtensions.WorkItemEntry.LastUpdatedOn()),
        Created_By_UserName = Context.CreatedBy(ListsExtensions.WorkItemEntry.CreatedBy()),
        Updated_By_UserName = Context.LastUpdatedBy(ListsExtensions.WorkItemEntry.LastUpdatedBy()),
    };

    /// <summary>
    /// The connection string, connection type and Token are only forwarded to
    /// LegacyParser.ListAsync together with the query and Parser.
    /// </summary>
    public static IAsyncEnumerable<WorkItemEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = ListsExtensions.WorkItemEntry.List();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
