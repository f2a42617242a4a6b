/*
 * Reads activity rows from the legacy Activity table without joining any bill header and turns
 * each into an Activity_Unbilled record. ListAsync passes the SQL and Parser to
 * LegacyParser.ListAsync and returns its async sequence. Parser reads columns by name, so the
 * SELECT order does not matter, but every name read must be selected.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record Activity_Unbilled : Activity
{
    protected static Activity_Unbilled Parser(
        DataReaderParserContext Context
    )
    {
        var userId =
            Context.TryParseString( "UserID" );

        var type =
            ActivityTypes.Parse(
                Context.TryParseString( "Status" )
            );

        // No header is read here, so both invoice fields are left null, and Status is fixed to
        // Unbilled whatever the row's code.
        return
            new()
            {
                ClientCode =
                    Context.TryParseString( "ClientID" ),

                MatterCode =
                    Context.TryParseString( "MatterID" ),

                TicketNumber =
                    Context.TryParseLong( "TicketNo" ),

                Date =
                    Context.TryParseDateTime( "ActDate" ),

                Duration =
                    Context.TryParseTimeSpan( "TimeDuration", TimeSpanFormat.TimeOnly ),

                Invoice_DisplayNumber =
                    null,

                Invoice_Date =
                    null,

                FlatRateAmount =
                    Context.TryParseDecimal( "FlatFee" ),

                Text =
                    Context.TryParseString( "WorkDescription" ),

                Created_At_Utc =
                    Context.TryParseDateTime( "Created" ),

                Updated_At_Utc =
                    Context.TryParseDateTime( "LastUpdated" ),

                UserId =
                    userId,

                Type =
                    type,

                Status =
                    ActivityBillingStatus.Unbilled,

                AbacusId =
                    Context.TryParseString( "TranID" )
            };
    }


    public static IAsyncEnumerable<Activity_Unbilled> ListAsync(
        string                ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken     Token =
            default
    )
    {
        // The filter looks only at status, not at whether a BillHeader exists. A BILL or NC row
        // that Activity_Billed returns can therefore come back here as well. NB rows are not
        // selected, while FREE rows are.
        var query =
            (
                """
                SELECT	A.TranID,
                        A.UserID,
                        A.ClientID,
                        A.MatterID,
                        A.TicketNo,
                        A.ActDate,
                        A.FlatFee,
                        A.TimeDuration,
                        A.WorkDescription,
                        A.Created,
                        A.LastUpdated,
                        A.Status
                FROM	Activity A
                WHERE	A.Status IN ('BILL', 'NC', 'FREE')
                """
            );


        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                query,
                Token
            );
    }
}
