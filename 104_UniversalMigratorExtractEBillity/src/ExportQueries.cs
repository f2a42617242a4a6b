/*
 * Declares one concrete export query for each CSV record type. Each class takes all its reading
 * logic from ExportQuery, and only its type argument differs; that argument decides which archive
 * entry GetFileName selects.
 */
using System.Buffers;
using System.IO.Compression;
using CsvHelper;
using CsvHelper.Configuration;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal class ClientCsvQuery : ExportQuery<ClientCsv>
{
}

internal class ContactCsvQuery : ExportQuery<ContactCsv>
{
}

internal class ExpenseActivityCsvQuery : ExportQuery<ExpenseActivityCsv>
{
}

internal class InvoiceCsvQuery : ExportQuery<InvoiceCsv>
{
}

internal class InvoicePaymentTransactionCsvQuery : ExportQuery<InvoicePaymentTransactionCsv>
{
}

internal class InvoicePaymentAllocationCsvQuery : ExportQuery<InvoicePaymentAllocationCsv>
{
}

/// <summary>
/// Despite the Project name, this query reads MatterCsv records, so its entry is 08_matter.csv.
/// </summary>
internal class ProjectCsvQuery : ExportQuery<MatterCsv>
{
}

internal class TimeActivityCsvQuery : ExportQuery<TimeActivityCsv>
{
}

internal class TimeActivityTemplateCsvQuery : ExportQuery<TimeActivityTemplateCsv>
{
}

internal class UserCsvQuery : ExportQuery<UserCsv>
{
}
