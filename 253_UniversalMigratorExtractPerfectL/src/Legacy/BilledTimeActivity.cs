/*
 * Reads billed time entries: ListAsync passes a query string and Parser to LegacyParser.ListAsync,
 * which yields one BilledTimeActivity per row as an async stream. Parser fills each field through
 * the DataReaderParserContext helper for that field's kind.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record BilledTimeActivity : TimeActivity
{
    private static BilledTimeActivity Parser(DataReaderParserContext Context)
    {
        return new BilledTimeActivity
        {
            Id = Context.EventId(Query.cn.ane()),
            ActivityCodeId = Context.TryParseString(Query.cn.bdb()),
            TaskCodeId = Context.TryParseString(Query.cn.bde()),
            InvoiceCode = Context.InvoiceCode(Query.cn.apj()),
            ClientCode = Context.ClientCode(Query.cn.apl()),
            MatterCode = Context.MatterCode(Query.cn.apm()),
            Date = Context.TryParseDateTime(Query.cn.big()),
            Description = Context.Description(Query.cn.amy()),
            Billable = Context.TryParseBool(Query.cn.bis()),
            Billed = Context.InvoiceCode(Query.cn.apj()).Length > 0,
            Actual_AttorneyId = Context.UserCode(Query.cn.ami()),
            Actual_Hours = Context.TryParseTimeSpan(Query.cn.bit(), TimeSpanFormat.TotalHours),
            Actual_Total = Context.TryParseDecimal(Query.cn.bii()),
            Billed_AttorneyId = Context.TryParseString(Query.cn.biu(), false),
            Billed_Hours = Context.TryParseTimeSpan(Query.cn.biv(), TimeSpanFormat.TotalHours),
            Billed_Total = Context.TryParseDecimal(Query.cn.bik()),
            TaskCode = Context.TryParseString(Query.cn.bde()),
        };
    }

    public static IAsyncEnumerable<BilledTimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The local is itself named Query, so the Query class has to be reached as
        // PerfectLaw.Query here.
        string Query = PerfectLaw.Query.cn.biy();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
