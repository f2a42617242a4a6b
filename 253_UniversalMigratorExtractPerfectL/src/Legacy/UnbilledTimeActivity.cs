/*
 * Reads unbilled time entries: ListAsync passes its own query and Parser to
 * LegacyParser.ListAsync, which yields one UnbilledTimeActivity per row. Parser differs from the
 * billed variant in three ways: InvoiceCode is a fixed value, Billed comes from a column, and the
 * activity and task code ids take an extra false argument.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record UnbilledTimeActivity : TimeActivity
{
    private static UnbilledTimeActivity Parser(DataReaderParserContext Context)
    {
        return new UnbilledTimeActivity
        {
            Id = Context.EventId(Query.cn.ane()),
            ActivityCodeId = Context.TryParseString(Query.cn.bdb(), false),
            TaskCodeId = Context.TryParseString(Query.cn.bde(), false),
            InvoiceCode = Query.cn.asg(),
            ClientCode = Context.ClientCode(Query.cn.apl()),
            MatterCode = Context.MatterCode(Query.cn.apm()),
            Date = Context.TryParseDateTime(Query.cn.big()),
            Description = Context.Description(Query.cn.amy()),
            Billable = Context.TryParseBool(Query.cn.bis()),
            Billed = Context.TryParseBool(Query.cn.bin()),
            Actual_AttorneyId = Context.UserCode(Query.cn.ami()),
            Actual_Hours = Context.TryParseTimeSpan(Query.cn.bit(), TimeSpanFormat.TotalHours),
            Actual_Total = Context.TryParseDecimal(Query.cn.bii()),
            Billed_AttorneyId = Context.TryParseString(Query.cn.biu(), false),
            Billed_Hours = Context.TryParseTimeSpan(Query.cn.biv(), TimeSpanFormat.TotalHours),
            Billed_Total = Context.TryParseDecimal(Query.cn.bik()),
            TaskCode = Context.TryParseString(Query.cn.bde()),
        };
    }

    public static IAsyncEnumerable<UnbilledTimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = PerfectLaw.Query.cn.biw();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
