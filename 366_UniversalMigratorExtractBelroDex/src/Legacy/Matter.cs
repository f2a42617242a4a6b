/*
 * Reads every row of the legacy matter table into Matter records. ListAsync issues a SELECT * and
 * gives it, with Parser, to LegacyParser.ListAsync, which returns the records as an async stream.
 * Parser alone decides which columns are read and how each one is converted.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

record Matter : LegacyRecord<long>
{
    public required string DisplayNumber { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required string Note { get; init; }

    public required long ClientContactId { get; init; }
    
    public required long PracticeAreaId { get; init; }

    /// <summary>
    /// Maps to employee
    /// </summary>
    public required long ResponsibleUserId { get; init; }
    
    /// <summary>
    /// Set from the legacy Closed column, while ArchiveDate is read from a separate column.
    /// </summary>
    public required bool IsArchived { get; init; }
    
    public required bool IsDeleted { get; init; }

    public required string CourtCaseNumber { get; init; }
    
    public required string ClientReferenceNumber { get; init; }
    
    public required string OtherReferenceNumber { get; init; }
    
    /// <summary>
    /// ArchiveDate and OpenDate are both nullable because each parsed date is passed through
    /// OldIsNull(null) before it is stored.
    /// </summary>
    public required DateTime? ArchiveDate { get; init; }

    public required DateTime? OpenDate { get; init; }

    /// <summary>
    /// Combines the UpdatedAt date column and its separate UpdatedAtTime column into one DateTime
    /// through UpdatedByDateTime.
    /// </summary>
    public required DateTime Updated_At { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// ResponsibleUserId is read through EmployeeId. ClientContactId and PracticeAreaId use plain
    /// TryParseLong with no ZeroIsNull step, so they stay non-nullable, unlike DocumentFile's
    /// category id. Text fields other than Subject accept null from the row.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
        => new()
        {
            // Globaal IdField set
            Id = Context.RecordId(matter.Id),

            ResponsibleUserId = Context.EmployeeId(matter.ResponsibleUserId),

            ClientContactId = Context.TryParseLong(matter.ClientContactId),

            PracticeAreaId = Context.TryParseLong(matter.PracticeAreaId),

            DisplayNumber = Context.TryParseString(matter.DisplayNumber, AllowNull: true),

            Subject = Context.Description(matter.Subject),

            Description = Context.TryParseString(matter.Description, AllowNull: true),

            Note = Context.TryParseString(matter.Note, AllowNull: true),

            IsArchived = Context.TryParseBool(matter.Closed),

            IsDeleted = Context.TryParseBool(matter.Deleted),

            CourtCaseNumber = Context.TryParseString(matter.CourtCaseNumber, AllowNull: true),

            ClientReferenceNumber = Context.TryParseString(matter.ClientReferenceNumber, AllowNull: true),

            OtherReferenceNumber = Context.TryParseString(matter.OtherReferenceNumber, AllowNull: true),

            ArchiveDate = Context.CustomDate(matter.ArchiveDate)
                                 .OldIsNull(null),

            OpenDate = Context.CustomDate(matter.OpenDate)
                              .OldIsNull(null),

            Updated_At = Context.UpdatedByDateTime(matter.UpdatedAt, matter.UpdatedAtTime),
        };

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString,
                                                     DatabaseConnectionType ConnectionType,
                                                     CancellationToken Token = default)
    {
        // Because of SELECT *, every column that Parser reads must exist in the matter table under
        // the name it expects.
        string SelectQuery = $"""
                           SELECT * FROM matter
                           """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token);
    }
};
