/*
 * Loads people from the legacy contact table as records holding a title, employer, name parts and
 * a gender id, with no audit dates or users. ListAsync's query selects only the columns Parser
 * reads, and LegacyParser.ListAsync returns the results as an async sequence. The table's other
 * columns are left commented out in the query.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Contact : LegacyRecord<Int64>
{
    required public String? Title { get; init; }

    required public String? Employer { get; init; }

    required public String? First_Name { get; init; }

    required public String? Middle_Name { get; init; }

    required public String? Last_Name { get; init; }

    required public Int64? GenderId { get; init; }

    /// <summary>
    /// The debugger view adds the three name parts to the data shown by the base display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add([First_Name, Middle_Name, Last_Name])
            ;

    /// <summary>
    /// Each value is read by the name the query gives it, so Employer comes from the
    /// employee_company_nm alias rather than from the employer column.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("id"),
        Title = Context.TryParseString("title", true),
        Employer = Context.TryParseString("employee_company_nm", true),
        First_Name = Context.TryParseString("first_name", true),
        Middle_Name = Context.TryParseString("middle_name", true),
        Last_Name = Context.TryParseString("last_name", true),
        GenderId = Context.TryParseLong("gender_id"),
    };

    public static IAsyncEnumerable<Contact> ListAsync(String ConnectionString,
                                               DatabaseConnectionType ConnectionType,
                                               CancellationToken Token = default)
    {
        // To bring back a commented-out column, Contact also needs a matching property and a
        // Parser line that reads it under the same name or alias.
        var SQL = """            
                  SELECT [id]
                       , [title]
                       , [employer] AS employee_company_nm
                       , [first_name]
                       , [middle_name]
                       , [last_name]
                       --, [is_usstate_only]
                       --, [UDF1] AS invoice_focus_contact_ind
                       --, [UDF2] AS ar_dunning_focus_contact_ind
                       , [gender_id]
                       --, [description]
                       --, [interest_id]
                       --, [ethnicity_id]
                       --, [is_email_only]
                       --, [current_language_id]
                       --, [current_print_language_ids]
                       --, [spoken_language_id]
                       --, [date_created]
                       --, [date_modified]
                       --, WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       --, WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                  FROM [contact]
                  """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
