/*
 * Reads three kinds of trust transaction rows from the legacy database and maps each row onto a
 * record derived from TransactionBase. For each record type, ListAsync picks a fixed command text
 * from Strings. It hands that text, with the connection details, the token and the record's
 * private Parser, to LegacyParser.ListAsync. Parser fills the required properties from named
 * columns through the DataReaderParserContext helpers. It uses the static Parse classes to turn
 * raw codes into enums, with Unknown as the fallback. Only TrustTransaction1 reads the numeric
 * transaction status; the other two records set it to Unknown.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// Maps the legacy numeric transaction status onto TransactionStatus. Any value not listed,
/// including null, becomes Unknown. A missing column reads as 0, so it yields Unknown_0, not
/// Unknown.
/// </summary>
internal static class TransactionStatuses {

    /// <summary>
    /// Case order does not matter for these constant patterns. For example, 14 gives EditedRecord,
    /// while 7, 8, 11, 12 and 13 fall to the discard and give Unknown.
    /// </summary>
    public static TransactionStatus Parse(long? Input) => Input switch {
        0 => TransactionStatus.Unknown_0,
        1 => TransactionStatus.Unbilled,
        2 => TransactionStatus.PreBilled,
        3 => TransactionStatus.Billed,
        4 => TransactionStatus.Edited,
        14 => TransactionStatus.EditedRecord,
        5 => TransactionStatus.Reversed,
        6 => TransactionStatus.Reversal,
        9 => TransactionStatus.WriteOff,
        10 => TransactionStatus.WrittenOff,
        _ => TransactionStatus.Unknown
    };

}

/// <summary>
/// Input must not be null, since ToUpperInvariant is called on it directly. It is upper-cased with
/// the invariant culture before it is compared with the Strings constants. Any value that matches
/// neither constant yields Unknown.
/// </summary>
internal static class TrustTransactionPeriods {

    public static TrustTransactionPeriod Parse(string Input) => Input.ToUpperInvariant() switch {
        Strings.Unknown_R => TrustTransactionPeriod.Regular,
        Strings.Unknown_T => TrustTransactionPeriod.Term,
        _ => TrustTransactionPeriod.Unknown,
    };

}

/// <summary>
/// Uses the same upper-case-then-match pattern as TrustTransactionPeriods, with five recognized
/// codes. A code shared with the other type maps can land on a different meaning here:
/// Strings.Unknown_P gives InvoicePayment here but Unknown_P in TrustTransaction2Types.
/// </summary>
internal static class TrustTransaction1Types {

    public static TrustTransaction1Type Parse(string Input) => Input.ToUpperInvariant() switch {
        Strings.Unknown_C => TrustTransaction1Type.TrustToTrustTransfer,
        Strings.Unknown_P => TrustTransaction1Type.InvoicePayment,
        Strings.Unknown_Q => TrustTransaction1Type.CheckDeposit,
        Strings.Unknown_E => TrustTransaction1Type.ETransferDeposit,
        Strings.Unknown_9 => TrustTransaction1Type.Unknown_Question,
        _ => TrustTransaction1Type.Unknown,
    };

}

internal static class TrustTransactionSubTypes {

    /// <summary>
    /// A missing sub-type arrives as 0 from the reader, so it becomes Unknown_0. Only
    /// values outside 0 to 2 become Unknown.
    /// </summary>
    public static TrustTransactionSubType Parse(long? Input) => Input switch {
        0 => TrustTransactionSubType.Unknown_0,
        1 => TrustTransactionSubType.Unknown_1,
        2 => TrustTransactionSubType.Unknown_2,
        _ => TrustTransactionSubType.Unknown
    };

}

/// <summary>
/// Trust transaction read through the first command. It adds type, sub-type, period and GL account
/// reference code to the common TransactionBase fields. All four are required, so any initializer,
/// such as the one in Parser, must set them.
/// </summary>
internal record TrustTransaction1 : TransactionBase {

    public required TrustTransaction1Type TrustTransaction1Type { get; init; }
    public required TrustTransactionSubType TrustTransactionSubType { get; init; }
    public required TrustTransactionPeriod TrustTransactionPeriod { get; init; }

    public required String GLAccountReferenceCode { get; init; }

    /// <summary>
    /// Keeps the base display and appends MatterId as a postfix expression labelled by
    /// Strings._MatterId. Unlike the other two records, it adds no Subject to the data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Postfix
        .AddExpression(MatterId, Strings._MatterId)
        ;

    /// <summary>
    /// Builds one record from the current row by column name. Each code column goes straight
    /// through its Parse helper, so an unrecognized non-null code becomes an Unknown member rather
    /// than an error. The sub-type and status go through long-based switches.
    /// </summary>
    private static TrustTransaction1 Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(Strings.trans_id_5),
        TrustTransaction1Type = TrustTransaction1Types.Parse(Context.TryParseString(Strings.hpm_trstrxf_type_2, NullWhiteSpace: true)),
        TrustTransactionSubType = TrustTransactionSubTypes.Parse(Context.TryParseLong(Strings.hpm_trstrxf_sub_type_6)),
        TrustTransactionPeriod = TrustTransactionPeriods.Parse(Context.TryParseString(Strings.hpm_trstrxf_term_reg_1, NullWhiteSpace: true)),
        GLAccountReferenceCode = Context.TryParseString(Strings.gla_xref_code_4, NullWhiteSpace: true),
        LinkedId = Context.TryParseLong(Strings.lnk_trans_id_1),
        MatterId = Context.TryParseLong(Strings.l_m_member_id_1),
        TemplateId = Context.TryParseLong(Strings.event_tmpl__id_3),
        BillNumber = Context.TyrParseId(Strings.bill_no_8),
        ReferenceCode = Context.TyrParseId(Strings.trans_xref_code_6),
        TimeKeeperReferenceCode = Context.TyrParseId(Strings.tk_xref_code_32), // The transaction timekeeper
        TransactionStatus = TransactionStatuses.Parse(Context.TryParseLong(Strings.trans_status_9)),
        IsReversed = Context.TryParseBool(Strings.hpm_reversed_1),
        Date = Context.ESIParseDate(Strings.trans_date_2),
        Total_Override = Context.TryParseDecimal(Strings.lnk_total_31), // The total per the event
        IsBillable = Context.TryParseBool(Strings.bill_y_n_8), // Is this an billable transaction
        Subject = Context.TryParseString(Strings.subject_17, NullWhiteSpace: true),
        Description = Context.TryParseString(Strings.event_desc_6, NullWhiteSpace: true),
        Created_At = Context.Created_At(Strings.create_date_9),
        Created_ById = Context.TryParseLong(Strings.create_who_6),
        Updated_At = Context.Updated_At(Strings.last_upd_date_6)
    };

    /// <summary>
    /// Chooses this record's fixed command text and passes it to LegacyParser.ListAsync, with the
    /// private Parser as the mapper from a row context to a record. The token is passed through
    /// unchanged.
    /// </summary>
    public static IAsyncEnumerable<TrustTransaction1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        String Command = Strings.FROM__DBO_E4_EVENT_WITH__pos_2_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS___WITH__pos_2_b_;
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            Command,
            Token
        );
    }

}

/// <summary>
/// Maps each of the four recognized upper-cased codes to the enum member of the matching name; any
/// other value gives Unknown. Input must not be null, because ToUpperInvariant is called on it
/// directly.
/// </summary>
internal static class TrustTransaction2Types {

    public static TrustTransaction2Type Parse(string Input) => Input.ToUpperInvariant() switch {
        Strings.Unknown_P => TrustTransaction2Type.Unknown_P,
        Strings.Unknown_Q => TrustTransaction2Type.Unknown_Q,
        Strings.Unknown_T => TrustTransaction2Type.Unknown_T,
        Strings.Unknown_8 => TrustTransaction2Type.Unknown_8,
        _ => TrustTransaction2Type.Unknown,
    };
}

/// <summary>
/// Second trust transaction shape. Beyond TransactionBase, it keeps only its own type and the GL
/// account reference code, with no sub-type or period.
/// </summary>
internal record TrustTransaction2 : TransactionBase {
    public required TrustTransaction2Type TrustTransaction2Type { get; init; }
    public required String GLAccountReferenceCode { get; init; }

    /// <summary>
    /// Adds Subject to the data part before appending MatterId as the postfix, so the display shows
    /// the subject text as well.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Postfix
        .AddExpression(MatterId, Strings._MatterId)
        ;

    /// <summary>
    /// Reads the same shared columns as TrustTransaction1.Parser but never the status column.
    /// TransactionStatus is fixed to Unknown, the same value TransactionStatuses.Parse gives for an
    /// unrecognized or null status.
    /// </summary>
    private static TrustTransaction2 Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(Strings.trans_id_5),
        TrustTransaction2Type = TrustTransaction2Types.Parse(Context.TryParseString(Strings.hpm_trstrxf_type_2, NullWhiteSpace: true)),
        GLAccountReferenceCode = Context.TryParseString(Strings.gla_xref_code_4, NullWhiteSpace: true),
        LinkedId = Context.TryParseLong(Strings.lnk_trans_id_1),
        MatterId = Context.TryParseLong(Strings.l_m_member_id_1),
        TemplateId = Context.TryParseLong(Strings.event_tmpl__id_3),
        BillNumber = Context.TyrParseId(Strings.bill_no_8),
        ReferenceCode = Context.TyrParseId(Strings.trans_xref_code_6),
        TimeKeeperReferenceCode = Context.TyrParseId(Strings.tk_xref_code_32), // The transaction timekeeper
        TransactionStatus = TransactionStatus.Unknown,
        IsReversed = Context.TryParseBool(Strings.hpm_reversed_1),
        Date = Context.ESIParseDate(Strings.trans_date_2),
        Total_Override = Context.TryParseDecimal(Strings.lnk_total_31), // The total per the event
        IsBillable = Context.TryParseBool(Strings.bill_y_n_8), // Is this an billable transaction
        Subject = Context.TryParseString(Strings.subject_17, NullWhiteSpace: true),
        Description = Context.TryParseString(Strings.event_desc_6, NullWhiteSpace: true),
        Created_At = Context.Created_At(Strings.create_date_9),
        Created_ById = Context.TryParseLong(Strings.create_who_6),
        Updated_At = Context.Updated_At(Strings.last_upd_date_6)
    };

    /// <summary>
    /// Differs from the other ListAsync methods only in the command constant and the Parser it
    /// passes.
    /// </summary>
    public static IAsyncEnumerable<TrustTransaction2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default){
        String Command = Strings.FROM__DBO_E4_EVENT_WITH__pos_DLA445__a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH__pos_DLA445__b_;
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            Command,
            Token
        );
    }

}

/// <summary>
/// Recognizes one code only: an input equal to Strings.Unknown_C after upper-casing gives
/// Unknown_C, and everything else gives Unknown. Input must not be null.
/// </summary>
internal static class TrustTransaction3Types {

    public static TrustTransaction3Type Parse(string Input) => Input.ToUpperInvariant() switch {
        Strings.Unknown_C => TrustTransaction3Type.Unknown_C,
        _ => TrustTransaction3Type.Unknown
    };

}

/// <summary>
/// Third shape, with the same members as TrustTransaction2 but its own single-code type enum.
/// </summary>
internal record TrustTransaction3 : TransactionBase {

    public required TrustTransaction3Type TrustTransaction3Type { get; init; }
    public required String GLAccountReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Postfix
        .AddExpression(MatterId, Strings._MatterId)
        ;

    /// <summary>
    /// Identical to TrustTransaction2.Parser except for the type helper. A change to a shared
    /// column name therefore has to be repeated in all three parsers.
    /// </summary>
    private static TrustTransaction3 Parser(DataReaderParserContext Context) => new() {
        Id = Context.Id(Strings.trans_id_5),
        TrustTransaction3Type = TrustTransaction3Types.Parse(Context.TryParseString(Strings.hpm_trstrxf_type_2, NullWhiteSpace: true)),
        GLAccountReferenceCode = Context.TryParseString(Strings.gla_xref_code_4, NullWhiteSpace: true),
        LinkedId = Context.TryParseLong(Strings.lnk_trans_id_1),
        MatterId = Context.TryParseLong(Strings.l_m_member_id_1),
        TemplateId = Context.TryParseLong(Strings.event_tmpl__id_3),
        BillNumber = Context.TyrParseId(Strings.bill_no_8),
        ReferenceCode = Context.TyrParseId(Strings.trans_xref_code_6),
        TimeKeeperReferenceCode = Context.TyrParseId(Strings.tk_xref_code_32), // The transaction timekeeper
        TransactionStatus = TransactionStatus.Unknown,
        IsReversed = Context.TryParseBool(Strings.hpm_reversed_1),
        Date = Context.ESIParseDate(Strings.trans_date_2),
        Total_Override = Context.TryParseDecimal(Strings.lnk_total_31), // The total per the event
        IsBillable = Context.TryParseBool(Strings.bill_y_n_8), // Is this an billable transaction
        Subject = Context.TryParseString(Strings.subject_17, NullWhiteSpace: true),
        Description = Context.TryParseString(Strings.event_desc_6, NullWhiteSpace: true),
        Created_At = Context.Created_At(Strings.create_date_9),
        Created_ById = Context.TryParseLong(Strings.create_who_6),
        Updated_At = Context.Updated_At(Strings.last_upd_date_6)
    };

    /// <summary>
    /// Uses its own command constant. Its Parser sets the same members as TrustTransaction2's, so
    /// which rows come back depends only on that command text.
    /// </summary>
    public static IAsyncEnumerable<TrustTransaction3> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        String Command = Strings.FROM_DBO_E4_EVENT_WITH_pos_DLA445_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH_pos_DLA445_b;
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            Command,
            Token
        );
    }

}
