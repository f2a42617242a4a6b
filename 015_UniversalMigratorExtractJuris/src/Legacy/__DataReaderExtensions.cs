/*
 * Extension methods on DataReaderParserContext and LedgerType that turn the legacy ledger type
 * column into the LedgerType enum. They also give each type a sign for amounts. TryParseLedgerType
 * matches the column text exactly against fixed codes, and Multiplier then maps the resulting type
 * to +1 or -1.
 */
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Juris.Legacy;


internal static class __DataReaderExtensions
{
    /// <summary>
    /// Compares the read string with exact equality, so a value such as 01, an unlisted code or a
    /// null read falls through to LedgerType.Unknown.
    /// </summary>
    public static LedgerType TryParseLedgerType(this DataReaderParserContext Context, string Field)
    {
        var result = LedgerType.Unknown;

        var value = Context.TryParseString(Field);

        if (value == "1")
        {
            result = LedgerType.PPD1;
        }
        else if (value == "2")
        {
            result = LedgerType.ARForward;
        }
        else if (value == "3")
        {
            result = LedgerType.Reversal;
        }
        else if (value == "4")
        {
            result = LedgerType.Bill;
        }
        else if (value == "5")
        {
            result = LedgerType.PPD5;
        }
        else if (value == "6")
        {
            result = LedgerType.PrepaidPayment;
        }
        else if (value == "7")
        {
            result = LedgerType.CashPayment;
        }
        else if (value == "8")
        {
            result = LedgerType.Adjustment;
        }
        else if (value == "9")
        {
            result = LedgerType.TrustPayment;
        }
        else if (value == "13")
        {
            result = LedgerType.Bill_Undo;
        }
        else if (value == "D")
        {
            result = LedgerType.PrepaidPayment_Undo;
        }
        else if (value == "E")
        {
            result = LedgerType.TrustPayment_Undo;
        }

        return result;
    }


    /// <summary>
    /// Payment types and their undo entries return -1, while everything else returns +1, including
    /// bills, reversals, adjustments and Unknown. An amount of 100 multiplied by this gives -100
    /// for CashPayment and 100 for Bill.
    /// </summary>
    public static decimal Multiplier(this LedgerType This)
    {
        var result = 1.0M;

        if
        (
            This is
            LedgerType.CashPayment or
            LedgerType.TrustPayment or
            LedgerType.PrepaidPayment or
            LedgerType.TrustPayment_Undo or
            LedgerType.PrepaidPayment_Undo
        )
            result = -1.0M;

        return result;
    }
}
