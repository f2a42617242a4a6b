using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Field names for a source invoice. Every member is a TField, so this set carries no option values
/// of its own beyond the base. Total and Balance hold issued amounts, and the _Expected pairs hold
/// forecasts for an invoice that has not been issued yet. Keep each pair separate when mapping,
/// because a forecast can differ from the issued figure.
/// </summary>
public record InvoiceFieldSet<TField, TOption> : FieldSet<TField, TOption> where TOption : notnull where TField : notnull
{
    /// <summary>
    /// The unique identifier of a record within a table.
    /// 
    /// Examples:
    /// - 3235
    /// 
    /// </summary>
    public required TField ClientId { get; init; }

    /// <summary>
    /// The unique identifier of a record within a table.
    /// 
    /// Examples:
    /// - 6167
    /// 
    /// </summary>
    public required TField MatterId { get; init; }

    /// <summary>
    /// The date from which the invoice takes into consideration relevant information
    /// 
    /// Examples:
    /// - 2025-04-14
    /// 
    /// </summary>
    public required TField Date_From { get; init; }

    /// <summary>
    /// The date until which the invoice takes into consideration relevant information
    /// 
    /// Examples:
    /// - 2025-04-16
    /// 
    /// </summary>
    public required TField Date_Till { get; init; }

    /// <summary>
    /// The total amount of the invoice (without VAT)
    /// 
    /// Examples:
    /// - 127.06
    /// 
    /// </summary>
    public required TField Total { get; init; }

    /// <summary>
    /// The forecasted total for a (not yet issued) invoice&rsquo;s total, according to the invoiceable amounts (e.g. billable diary events, fees, expenses, purchase-ledger records) for the period
    /// 
    /// Examples:
    /// - 127.06
    /// 
    /// </summary>
    public required TField Total_Expected { get; init; }

    /// <summary>
    /// The outstanding balance left on a client&rsquo;s invoice
    /// 
    /// Examples:
    /// - 127.06
    /// 
    /// </summary>
    public required TField Balance { get; init; }

    /// <summary>
    /// The forecasted balance left on a (not yet issued) invoice, according to the invoiceable amounts (e.g. billable diary events, fees, expenses, purchase-ledger records) for the period - any amounts recorded as payments on accounts might reduce the balance
    /// 
    /// Examples:
    /// - 127.06
    /// 
    /// </summary>
    public required TField Balance_Expected { get; init; }

    /// <summary>
    /// Any and all descriptions related to the record
    /// 
    /// Examples:
    /// - Invoice description
    /// 
    /// </summary>
    public required TField Description { get; init; }

    /// <summary>
    /// Status of the invoice:
    /// 
    /// - `posted`
    /// - `unposted`
    /// 
    /// </summary>
    public required TField PostingStatus { get; init; }

    /// <summary>
    /// The date and time at which a new client or matter record (or a property change to a client or matter record) was approved for processing
    /// 
    /// Examples:
    /// - 2025-04-13 12:46:00 +0100
    /// 
    /// </summary>
    public required TField Approved_At { get; init; }

    /// <summary>
    /// An alpha-numeric identifier for a team-member
    /// 
    /// Examples:
    /// - JAS
    /// 
    /// </summary>
    public required TField Approved_By { get; init; }

    /// <summary>
    /// Date on which the invoice payment will expire
    /// 
    /// Examples:
    /// - 2025-04-14
    /// 
    /// </summary>
    public required TField Due_At { get; init; }

    /// <summary>
    /// Date on which the invoice was issued
    /// 
    /// Examples:
    /// - 2025-04-14
    /// 
    /// </summary>
    public required TField Issued_At { get; init; }

    /// <summary>
    /// Use this to convert the options to a list of the record's fields. That way you can validate that the names are spelled correctly and are case-sensitive.
    /// </summary>
    public override List<TField> ToList()
    {
        // The entries follow the declaration order after the base entries, so a new field should
        // be appended both in the record and here. Every required TField is listed, which means a
        // name check on this list covers all invoice fields. A duplicate name would appear twice
        // in the list, because this list does no de-duplication.
        var list = new List<TField>();
        list.Add(base.ToList());
        list.Add(this.ClientId);
        list.Add(this.MatterId);
        list.Add(this.Date_From);
        list.Add(this.Date_Till);
        list.Add(this.Total);
        list.Add(this.Total_Expected);
        list.Add(this.Balance);
        list.Add(this.Balance_Expected);
        list.Add(this.Description);
        list.Add(this.PostingStatus);
        list.Add(this.Approved_At);
        list.Add(this.Approved_By);
        list.Add(this.Due_At);
        list.Add(this.Issued_At);
        return list;
    }
}
