#pragma warning disable CA1067 // Override Equals(object) when implementing IEquatable<T>
using System.Runtime.CompilerServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Represents an AR transaction record from Fv1com80.
/// This file holds all types of ar transactions that may be billed.
/// and all payments received that may be applied against Ar transactions.
/// E, T, I, F, B, P type transactions are balance sensitive. C, M, and
/// R transaction types are unbilled time and accounts receivable write off
/// manuscripts. M type transactions are misc charges. R is apparently right
/// off.
/// </summary>
internal record ArTransaction : LegacyRecord<string>
{
    /// <summary>
    /// Gets the type of transaction.
    /// </summary>
    public required TransactionType TransactionType { get; init; }

    /// <summary>
    /// Gets the client reference code.
    /// </summary>
    public required string ClientReferenceCode { get; init; }

    /// <summary>
    /// Gets the matter reference code.
    /// </summary>
    public required string MatterReferenceCode { get; init; }

    /// <summary>
    /// Gets the billing reference code.
    /// </summary>
    public required string BillingReferenceCode { get; init; }

    /// <summary>
    /// Gets the transaction date.
    /// </summary>
    public required DateOnly? Date { get; init; }

    /// <summary>
    /// Gets the MM balance.
    /// </summary>
    public required decimal MMBal { get; init; }

    /// <summary>
    /// Gets the FF balance.
    /// </summary>
    public required decimal FFBal { get; init; }

    /// <summary>
    /// Gets the CC balance.
    /// </summary>
    public required decimal CCBal { get; init; }

    /// <summary>
    /// Gets the II balance.
    /// </summary>
    public required decimal IIBal { get; init; }

    /// <summary>
    /// Gets the TT balance.
    /// </summary>
    public required decimal TTBal { get; init; }

    /// <summary>
    /// Gets the fees.
    /// </summary>
    public required decimal Fees { get; init; }

    /// <summary>
    /// Gets the costs.
    /// </summary>
    public required decimal Costs { get; init; }

    /// <summary>
    /// Gets the charge amount.
    /// </summary>
    public required decimal Charge { get; init; }

    /// <summary>
    /// Gets the hours charged.
    /// </summary>
    public required decimal TCharge { get; init; }

    /// <summary>
    /// Gets the hourly rate.
    /// </summary>
    public required decimal Rate { get; init; }

    /// <summary>
    /// Gets the interest amount.
    /// </summary>
    public required decimal Interest { get; init; }

    /// <summary>
    /// Gets the retainer amount.
    /// </summary>
    public required decimal Retainer { get; init; }

    /// <summary>
    /// Gets the trust amount.
    /// </summary>
    public required decimal Trust { get; init; }

    /// <summary>
    /// Gets the general ledger reference.
    /// </summary>
    public required string GLRef { get; init; }

    /// <summary>
    /// Gets the miscellaneous field.
    /// </summary>
    public required string Misc { get; init; }
    /// <summary>
    /// Gets the corporate master code.
    /// </summary>
    public required string Master { get; init; }

    /// <summary>
    /// Gets the code.
    /// </summary>
    public required string Code { get; init; }

    /// <summary>
    /// Gets whether it is an order.
    /// </summary>
    public required bool IsOrder { get; init; }

    /// <summary>
    /// Gets the fear flag.
    /// </summary>
    public required bool IsFear { get; init; }

    /// <summary>
    /// Gets the nexus code.
    /// </summary>
    public required string Nexus { get; init; }

    /// <summary>
    /// Gets the database code.
    /// </summary>
    public required string Db { get; init; }

    /// <summary>
    /// Gets the batch.
    /// </summary>
    public required string Batch { get; init; }

    /// <summary>
    /// Gets the group.
    /// </summary>
    public required string Group { get; init; }

    /// <summary>
    /// Gets the check number.
    /// </summary>
    public required string Checkno { get; init; }

    /// <summary>
    /// Gets the attorney code.
    /// </summary>
    public required string Atty { get; init; }

    /// <summary>
    /// Gets the check flag.
    /// </summary>
    public required bool IsCheck { get; init; }

    /// <summary>
    /// Gets whether the transaction has been billed.
    /// </summary>
    public required bool IsBilled { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display adds the transaction type, the billing reference and the date on
        // top of whatever the base record shows, so a record can be identified without expanding
        // it.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(TransactionType)
            .Data.Add(BillingReferenceCode)
            .Postfix.Add(Date);
    }

    /// <summary>
    /// Maps one row of Fv1com80 to a record; it is handed to LegacyParser.ListAsync and called once
    /// per row read.
    /// </summary>
    private static ArTransaction Parser(DataReaderParserContext Context)
    {
        var Id = Context.TryParseString(Fv1com80.Id, true);
        // The type code is read first and mapped through TransactionTypes.Parse, so every record
        // carries a typed TransactionType rather than the raw column text.
        var Type = TransactionTypes.Parse(Context.TryParseString(Fv1com80.Type, true));
        // All string fields are read with the same second argument as the Id, so every text column
        // is handled the same way when the record is built.
        return new ArTransaction() { Id = Id, TransactionType = Type,
            ClientReferenceCode = Context.TryParseString(Fv1com80.ClientReferenceCode, true),
            MatterReferenceCode = Context.TryParseString(Fv1com80.MatterReferenceCode, true),
            BillingReferenceCode = Context.TryParseString(Fv1com80.ReferenceCode, true),
            Date = Context.ParseDateInt(Fv1com80.DateYYYY, Fv1com80.DateMMDD),
            MMBal = Context.TryParseDecimal(Fv1com80.MMBal),
            FFBal = Context.TryParseDecimal(Fv1com80.FFBal),
            Fees = Context.TryParseDecimal(Fv1com80.Fees),
            CCBal = Context.TryParseDecimal(Fv1com80.CCBal),
            IIBal = Context.TryParseDecimal(Fv1com80.IIBal),
            TTBal = Context.TryParseDecimal(Fv1com80.TTBal),
            Costs = Context.TryParseDecimal(Fv1com80.Costs),
            Charge = Context.TryParseDecimal(Fv1com80.Charge),
            TCharge = Context.TryParseDecimal(Fv1com80.TCharge),
            Rate = Context.TryParseDecimal(Fv1com80.Rate),
            Interest = Context.TryParseDecimal(Fv1com80.Interest),
            Retainer = Context.TryParseDecimal(Fv1com80.Retainer),
            Trust = Context.TryParseDecimal(Fv1com80.Trust),
            GLRef = Context.TryParseString(Fv1com80.GLRef, true),
            Misc = Context.TryParseString(Fv1com80.Misc, true),
            Master = Context.TryParseString(Fv1com80.MasterCode, true),
            Code = Context.TryParseString(Fv1com80.Code, true),
            IsOrder = Context.TryParseBoolYN(Fv1com80.IsOrder),
            IsFear = Context.TryParseBoolYN(Fv1com80.IsFear),
            Nexus = Context.TryParseString(Fv1com80.Nexus, true),
            Db = Context.TryParseString(Fv1com80.Db, true),
            Batch = Context.TryParseString(Fv1com80.Batch, true),
            Group = Context.TryParseString(Fv1com80.Group, true),
            Checkno = Context.TryParseString(Fv1com80.Checkno, true),
            Atty = Context.TryParseString(Fv1com80.Atty, true),
            IsCheck = Context.TryParseBool(Fv1com80.IsCheck),
            IsBilled = Context.TryParseBool(Fv1com80.IsBilled),
           };
    }

    /// <summary>
    /// Lists AR transactions from the database.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">Cancellation token.</param>
    /// <returns>An async enumerable of AR transactions.</returns>
public static IAsyncEnumerable<ArTransaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
{
        // Selects every column, because the parser reads most of the table's fields by name;
        // narrowing the column list would break the parse calls that reference dropped columns.
        var Select = $"SELECT * FROM {Fv1com80.Name}";
        // The rows are streamed as an async sequence, so nothing is read until the caller
        // enumerates, and the token is passed on to stop the read early.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Select, Token);
    }

    /// <inheritdoc />
    public override string ToString()
    {
#pragma warning disable CA1305, CA1863
        // Rebuilt here instead of using the generated record ToString, so the output follows the
        // member order and formatting written in PrintMembers.
        var Builder = new StringBuilder();
        Builder.Append(nameof(ArTransaction));
        Builder.Append(" { ");
        // PrintMembers returns true here, so a space always closes the member list before the
        // brace, matching the compiler-generated record format "ArTransaction { ... }".
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // When the base record printed members, a comma separates them from this record's list;
        // otherwise the list starts directly with TransactionType.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        // Members print in declared order; decimals, booleans and the date use their
        // current-culture ToString, so numbers like 1234.50 may show a different decimal separator
        // on other machines.
        builder.Append("TransactionType = ");
        builder.Append(TransactionType.ToString());
        builder.Append(", ClientReferenceCode = ");
        builder.Append(ClientReferenceCode);
        builder.Append(", MatterReferenceCode = ");
        builder.Append(MatterReferenceCode);
        builder.Append(", BillingReferenceCode = ");
        builder.Append(BillingReferenceCode);
        builder.Append(", Date = ");
        // A null Date prints as nothing after "Date = ", since ToString on an empty nullable gives
        // an empty string.
        builder.Append(Date.ToString());
        builder.Append(", MMBal = ");
        builder.Append(MMBal.ToString());
        builder.Append(", FFBal = ");
        builder.Append(FFBal.ToString());
        builder.Append(", CCBal = ");
        builder.Append(CCBal.ToString());
        builder.Append(", IIBal = ");
        builder.Append(IIBal.ToString());
        builder.Append(", TTBal = ");
        builder.Append(TTBal.ToString());
        builder.Append(", Fees = ");
        builder.Append(Fees.ToString());
        builder.Append(", Costs = ");
        builder.Append(Costs.ToString());
        builder.Append(", Charge = ");
        builder.Append(Charge.ToString());
        builder.Append(", TCharge = ");
        builder.Append(TCharge.ToString());
        builder.Append(", Rate = ");
        builder.Append(Rate.ToString());
        builder.Append(", Interest = ");
        builder.Append(Interest.ToString());
        builder.Append(", Retainer = ");
        builder.Append(Retainer.ToString());
        builder.Append(", Trust = ");
        builder.Append(Trust.ToString());
        builder.Append(", GLRef = ");
        builder.Append(GLRef);
        builder.Append(", Misc = ");
        builder.Append(Misc);
        builder.Append(", Master = ");
        builder.Append(Master);
        builder.Append(", Code = ");
        builder.Append(Code);
        builder.Append(", IsOrder = ");
        builder.Append(IsOrder.ToString());
        builder.Append(", IsFear = ");
        builder.Append(IsFear.ToString());
        builder.Append(", Nexus = ");
        builder.Append(Nexus);
        builder.Append(", Db = ");
        builder.Append(Db);
        builder.Append(", Batch = ");
        builder.Append(Batch);
        builder.Append(", Group = ");
        builder.Append(Group);
        builder.Append(", Checkno = ");
        builder.Append(Checkno);
        builder.Append(", Atty = ");
        builder.Append(Atty);
        builder.Append(", IsCheck = ");
        builder.Append(IsCheck.ToString());
        builder.Append(", IsBilled = ");
        builder.Append(IsBilled.ToString());
        return true;
#pragma warning restore CA1305, CA1863
    }
}
