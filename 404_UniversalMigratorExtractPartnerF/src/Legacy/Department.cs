/*
 * Two lookup tables, Department and DisabilityStatus, are read into __ReferenceBase records. Each
 * has its own static query and a Parser, which LegacyParser.ListAsync uses to turn rows into
 * records.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

#pragma warning disable

internal partial record Department : __ReferenceBase
{
    /// <summary>
    /// Fills only Id and Description, and takes the key through TryParseLong rather than IdLong as
    /// DisabilityStatus does.
    /// </summary>
    private static Department Parser(DataReaderParserContext Context)
    {
        return new Department
        {
            Id = Context.TryParseLong(_DepartmentKey),
            Description = Context.Description(_Description),
        };
    }

    public static IAsyncEnumerable<Department> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = _Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}

internal partial record DisabilityStatus : __ReferenceBase
{
    /// <summary>
    /// Short code read through CodeString, kept apart from Id and Description.
    /// </summary>
    public required string ReferenceCode { get; init; }
    public required System.DateTime DateStart { get; init; }
    public required System.DateTime DateEnd { get; init; }
    /// <summary>
    /// DateStart and DateEnd are plain DateTime values taken straight from TryParseDateTime, with
    /// no null conversion like the one CustomFieldValue applies to its dates.
    /// </summary>
    private static DisabilityStatus Parser(DataReaderParserContext Context)
    {
        return new DisabilityStatus
        {
            Id = Context.IdLong(_DisBlityCode),
            ReferenceCode = Context.CodeString(_Text),
            Description = Context.Description(_Description),
            DateStart = Context.TryParseDateTime(_StartDt),
            DateEnd = Context.TryParseDateTime(_EndDt),
        };
    }

    /// <summary>
    /// Same shape as Department.ListAsync, with its own query and Parser.
    /// </summary>
    public static IAsyncEnumerable<DisabilityStatus> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = _Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
