/*
 * Holds the fields shared by the billed, unbilled and prospective expense activity records. Every
 * property is required, so each derived parser must set all of them. The debugger display appends
 * Description to the base display.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal abstract record ExpenseActivity : LegacyRecord<String>, IHasMatter, IHasClient
{
    public required String ExpenseActivityTemplateId { get; init; }

    public required String InvoiceCode { get; init; }

    public required String ClientCode { get; init; }

    public required String MatterCode { get; init; }

    public required DateTime Date { get; init; }

    public required String Description { get; init; }

    public required Boolean Billable { get; init; }

    public required Boolean Billed { get; init; }

    /// <summary>
    /// In the billed record the Actual pair sums all entries of the invoice and the Billed pair
    /// sums only a subset of them, while the unbilled record reads the Actual pair from literal
    /// zeros.
    /// </summary>
    public required Decimal Actual_Units { get; init; }
    
    public required Decimal Actual_Total { get; init; }

    public required Decimal Billed_Units { get; init; }

    public required Decimal Billed_Total { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
