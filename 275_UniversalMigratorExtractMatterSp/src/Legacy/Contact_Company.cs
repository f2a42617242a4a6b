/*
 * Reads company contact rows from a legacy database into immutable Contact_Company records.
 * ListAsync hands the connection details, QueryString and the private Parser to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser maps the columns of
 * one row onto a record by column name, and GetDebuggerDisplayBuilder adds the registered name to
 * the debugger display.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal partial record Contact_Company : LegacyRecord<long>
{
    public required string RegisteredName { get; init; }

    public required string SecretaryName { get; init; }

    public required string RegisteredNumber { get; init; }

    public required string RegisteredNumber_VAT { get; init; }

    /// <summary>
    /// Nullable because Parser passes the parsed column through DefaultIsNull before assigning it;
    /// the counts and the incorporation date are handled the same way.
    /// </summary>
    public required Int64? RegisteredOfficeAddressId { get; init; }

    public required string BusinessActivity { get; init; }

    public required Int64? Employee_Count { get; init; }

    public required Int64? Branch_Count { get; init; }

    public required DateTime? Incorporation_Date { get; init; }

    public required string CompanyTypeId { get; init; }

    /// <summary>
    /// Builds on the base display instead of replacing it, appending RegisteredName to the Data
    /// part returned by the base call.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(RegisteredName);

    /// <summary>
    /// Several column names differ from the property names: Company_Name fills RegisteredName and
    /// register_office_address_id fills RegisteredOfficeAddressId. Every required property must be
    /// assigned here, or the initializer will not compile.
    /// </summary>
    private static Contact_Company Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("wsi_id"),
            RegisteredOfficeAddressId = Context.TryParseLong("register_office_address_id").DefaultIsNull(),
            SecretaryName = Context.TryParseString("Secretary_Name"),
            RegisteredName = Context.TryParseString("Company_Name"),
            RegisteredNumber = Context.TryParseString("Company_Number"),
            RegisteredNumber_VAT = Context.TryParseString("company_VAT_Number"),
            BusinessActivity = Context.TryParseString("Business_activity"),
            Employee_Count = Context.TryParseLong("Emp_Count").DefaultIsNull(),
            Branch_Count = Context.TryParseLong("Branch_Count").DefaultIsNull(),
            Incorporation_Date = Context.TryParseDateTime("incorp_date").DefaultIsNull(),
            CompanyTypeId = Context.TryParseString("Company_type")
        };

    public static IAsyncEnumerable<Contact_Company> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
}
