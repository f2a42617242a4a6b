/*
 * Reads insurance policies from INSURANCE_MATTER and yields them as InsurancePolicy records. The
 * query resolves the insurer and adjuster client ids to party ids through ITEMCONTACTS. ListAsync
 * hands its SQL and Parser to LegacyParser.ListAsync, and Parser maps each row's aliased columns
 * onto a record keyed by item id and location id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record InsurancePolicy : LegacyRecord<(long ItemId, long LocationId)>, IEquatable<InsurancePolicy>
{
    public required long ItemId { get; init; }

    public required long LocationId { get; init; }

    public required long MatterId { get; init; }

    public required long? PartyId { get; init; }

    public required long? InsurerContactId { get; init; }

    public required long? AdjusterContactId { get; init; }

    public required string Policy_Number { get; init; }

    public required string Policy_Holder { get; init; }

    public required string Policy_Type { get; init; }

    public required string Claim_Number { get; init; }

    public required string Claim_Limits { get; init; }

    public required string Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static InsurancePolicy Parser(DataReaderParserContext Context)
    {
        // Both key parts are read once, so the composite Id and the ItemId and LocationId
        // properties come from the same values.
        long itemId = Context.TryParseLong("ITEM_ID");
        long locationId = Context.TryParseLong("LOCN_ID");
        // INSURER_CONTACT_ID and ADJUSTER_CONTACT_ID are the PARTY_ID aliases from the two joins,
        // and a policy with no matching contact row gets NULL there; each is passed through
        // DefaultIsNull with 0 before it is stored. Column and property names differ: Claim_Limits
        // is filled from POLICY_LIMIT and Claim_Number from POLICY_DEDUCTABLE, as the notes in the
        // query describe.
        return new()
        {
            Id = (itemId, locationId),
            ItemId = itemId,
            LocationId = locationId,
            MatterId = Context.TryParseLong("FILE_ID"),
            // The query selects no PARTY_ID column, so it is read only where the result has one.
            PartyId = Context.ColumnNames.Contains("PARTY_ID") ? Context.TryParseLong("PARTY_ID").DefaultIsNull(0) : null,
            InsurerContactId = Context.TryParseLong("INSURER_CONTACT_ID").DefaultIsNull(0),
            AdjusterContactId = Context.TryParseLong("ADJUSTER_CONTACT_ID").DefaultIsNull(0),
            Policy_Holder = Context.TryParseString("POLICY_HOLDER", TransformSpace: true) !,
            Policy_Number = Context.TryParseString("POLICY_NO", TransformSpace: true) !,
            Policy_Type = Context.TryParseString("INS_TYPE", TransformSpace: true) !,
            Claim_Limits = Context.TryParseString("POLICY_LIMIT", TransformSpace: true) !,
            Claim_Number = Context.TryParseString("POLICY_DEDUCTABLE", TransformSpace: true) !,
            Notes = Context.TryParseString("NOTES", TransformSpace: true) !,
        };
    }

    public static IAsyncEnumerable<InsurancePolicy> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // The LEFT OUTER JOINs keep policies whose contact ids have no ITEMCONTACTS match. If
        // several ITEMCONTACTS rows share one CLIENT_ID, the policy row is repeated once per
        // match, giving records with the same Id.
        string sql = """
                     SELECT
                         im.ITEM_ID,
                         im.LOCN_ID,
                         im.FILE_ID,
                         im.POLICY_HOLDER,
                         im.POLICY_NO,
                         im.INS_TYPE,
                         im.POLICY_DEDUCTABLE, /* Not Claim_Number, but it is what I think it is */
                         im.POLICY_LIMIT, /* Not Claim_Limits, but it is what I think it is */
                         im.NOTES,
                         ic1.PARTY_ID as INSURER_CONTACT_ID,
                         ic2.PARTY_ID as ADJUSTER_CONTACT_ID
                     FROM
                         INSURANCE_MATTER as im
                     LEFT OUTER JOIN ITEMCONTACTS AS ic1 on
                         ic1.CLIENT_ID = im.INSURER_CONTACT_ID
                     LEFT OUTER JOIN ITEMCONTACTS AS ic2 on
                         ic2.CLIENT_ID = im.ADJUSTER_CONTACT_ID
                     """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
