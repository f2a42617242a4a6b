/*
 * Reads prospective unbilled time entries, one UnbilledTimeActivityProspective per row, through
 * LegacyParser.ListAsync and its own query. Parser has no separate actual and billed sources. Both
 * attorney ids use one key, both hour fields use another, and both totals use a third, so each
 * Actual_ value is read from the same key as its Billed_ counterpart.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record UnbilledTimeActivityProspective : TimeActivity
{
    private static UnbilledTimeActivityProspective Parser(DataReaderParserContext Context)
    {
        return new UnbilledTimeActivityProspective
        {
            Id = Context.EventId(Query.cn.ane()),
            ActivityCodeId = Context.TryParseString(Query.cn.bdb()),
            TaskCodeId = Context.TryParseString(Query.cn.bde()),
            InvoiceCode = Query.cn.asg(),
            ClientCode = Context.ClientCode(Query.cn.apl()),
            MatterCode = Context.MatterCode(Query.cn.apm()),
            Date = Context.TryParseDateTime(Query.cn.big()),
            Description = Context.Description(Query.cn.amy()),
            Billable = Context.TryParseBool(Query.cn.bis()),
            Billed = false,
            Actual_AttorneyId = Context.TryParseString(Query.cn.bja()),
            Actual_Hours = Context.TryParseTimeSpan(Query.cn.biv(), TimeSpanFormat.TotalHours),
            Actual_Total = Context.TryParseDecimal(Query.cn.bik()),
            Billed_AttorneyId = Context.TryParseString(Query.cn.bja()),
            Billed_Hours = Context.TryParseTimeSpan(Query.cn.biv(), TimeSpanFormat.TotalHours),
            Billed_Total = Context.TryParseDecimal(Query.cn.bik()),
            TaskCode = Context.TryParseString(Query.cn.bde()),
        };
    }

    public static IAsyncEnumerable<UnbilledTimeActivityProspective> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = PerfectLaw.Query.cn.bjb();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
