using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
///     A Payment
/// </summary>
/// <param name="ClientId">Client ID</param>
/// <param name="ContactId">Contact ID</param>
/// <param name="MatterId">Matter ID</param>
/// <param name="AccountId">Account ID</param>
/// <param name="ReceivedFrom">Received From</param>
/// <param name="DateReceived">Date Received</param>
/// <param name="Description">Description</param>
/// <param name="Amount">Amount</param>
/// <param name="Amount_Applied">Amount Applied</param>
/// <param name="Amount_Available">Amount Available</param>
/// <typeparam name="TField"></typeparam>
/// <typeparam name="TOption"></typeparam>
public record PaymentFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    /// <summary>
    /// Every slot is required, so an object initializer that leaves any of these ten out will not
    /// compile.
    /// </summary>
    public required TField ClientId { get; init; }
    public required TField ContactId { get; init; }
    public required TField MatterId { get; init; }
    public required TField AccountId { get; init; }
    public required TField ReceivedFrom { get; init; }
    public required TField DateReceived { get; init; }
    public required TField Description { get; init; }
    public required TField Amount { get; init; }
    public required TField Amount_Applied { get; init; }
    public required TField Amount_Available { get; init; }

    /// <summary>
    /// Base fields are added first and this record's fields follow in declaration order, so callers
    /// that pair values by position must keep that same order.
    /// </summary>
    public override List<TField> ToList()
    {
        var r = new List<TField>();
        // Must stay the first add so the inherited fields keep their leading positions in the
        // list.
        r.Add(base.ToList());

        // The order below matches the property declarations; changing either one alone shifts
        // every later position.
        r.Add(ClientId);
        r.Add(ContactId);
        r.Add(MatterId);
        r.Add(AccountId);
        r.Add(ReceivedFrom);
        r.Add(DateReceived);
        r.Add(Description);
        r.Add(Amount);
        r.Add(Amount_Applied);
        r.Add(Amount_Available);
        return r;
    }
}
