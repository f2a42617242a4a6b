/*
 * Reads billed time and fee activity from the legacy Activity table, taking statement number and
 * invoice date from the matching BillHeader row, and turns each row into an Activity_Billed
 * record. ListAsync builds the SQL and passes it, with Parser, to LegacyParser.ListAsync, whose
 * async sequence it returns unchanged. Parser looks columns up by name, so every name it reads
 * must appear in the SELECT list. Status is stamped Billed whatever the row's own status code.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record Activity_Billed : Activity
{
    protected static Activity_Billed Parser(
        DataReaderParserContext Context
    )
    {
        var userId =
            Context.TryParseString( "UserID" );

        var type =
            ActivityTypes.Parse(
                Context.TryParseString( "Status" )
            );

        // Type keeps the row's code (Bill, NoCharge or NonBillable, since the query admits only
        // BILL, NC and NB), while Status is fixed to Billed. StmtNo goes through ZeroIsNull and
        // InvoiceDate through OldIsNull before they are stored.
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
                    Context
                        .TryParseLong( "StmtNo" )
                        .ZeroIsNull(),

                Invoice_Date =
                    Context
                        .TryParseDateTime( "InvoiceDate" )
                        .OldIsNull(),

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
                    ActivityBillingStatus.Billed,

                AbacusId =
                    Context.TryParseString( "TranID" )
            };
    }


    public static IAsyncEnumerable<Activity_Billed> ListAsync(
        string                ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken     Token =
            default
    )
    {
        // The header is found by client plus TicketNo equal to StmtNo, and the IS NOT NULL test
        // drops rows with no header, so the LEFT JOIN keeps only matched rows. A BILL row needs
        // just a header. An NC or NB row also needs InvoiceNo above zero, so an NC row whose
        // header has InvoiceNo 0 is left out. FREE rows never appear.
        var query =
            (
                """
                SELECT	A.TranID,
                        A.UserID,
                        A.ClientID,
                        A.MatterID,
                        A.TicketNo,
                        A.ActDate,
                        A.TimeDuration,
                        I.StmtNo,
                        I.InvoiceDate,
                        A.FlatFee,
                        A.WorkDescription,
                        A.Created,
                        A.LastUpdated,
                        A.Status
                FROM	Activity A
                        LEFT JOIN BillHeader I
                            ON I.ClientID = A.ClientID
                                AND I.StmtNo = A.TicketNo
                WHERE	I.StmtNo IS NOT NULL
                        AND (
                            A.Status = 'BILL'
                            OR (
                                A.Status IN ('NC', 'NB')
                                AND I.InvoiceNo > 0
                            )
                        )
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
