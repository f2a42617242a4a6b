/*
 * Defines immutable records that hold invoice state, matter access, matter permission and code
 * flags, each deriving from JsonRecord. Every record spells out its own equality contract, text
 * form, hash and typed equality. ToString wraps PrintMembers in the type name and braces, and
 * PrintMembers lets the base print first. GetHashCode folds the base hash and each property's hash
 * with one shared multiplier, and Equals checks reference identity, then the base, then each
 * property in declaration order. All properties are required and init-only, so every object
 * initializer must set each one and values stay fixed afterwards.
 */
namespace UniversalMigrator.Connectivity.LeanLaw;

using System;
using System.Text.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UriBuilderFluent;
using UniversalMigrator;

/// <summary>
/// Invoice flags plus a balance and a free-text state. Each of the four hand-written members below
/// must list the same properties, in the same order, or equal instances could hash or print
/// differently.
/// </summary>
public record InvoiceJsonState : System.Text.Json.JsonRecord
{
    /// <summary>
    /// Reports InvoiceJsonState as the type used for record equality; a record derived from this
    /// one would report its own type here instead.
    /// </summary>
    protected override Type EqualityContract
    {
        get
        {
            return typeof(InvoiceJsonState);
        }
    }

    public required bool Emailed { get; init; }

    public required bool Printed { get; init; }

    public required bool Closed { get; init; }

    public required bool Draft { get; init; }

    public required bool Review { get; init; }

    public required bool Approved { get; init; }

    public required bool Open { get; init; }

    /// <summary>
    /// Compared with decimal equality, so 10.5 and 10.50 are equal and hash alike, even though
    /// ToString prints them differently because decimal keeps the trailing zero.
    /// </summary>
    public required decimal Balance { get; init; }

    public required bool Overdue { get; init; }

    /// <summary>
    /// Non-nullable only by annotation. A null State hashes to 0, appends nothing in PrintMembers,
    /// and equals only another null State.
    /// </summary>
    public required string State { get; init; }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("InvoiceJsonState { ");
        // PrintMembers here returns true once it has written its members, so the space is always
        // added, giving text such as "InvoiceJsonState { Emailed = True, ... State = Sent }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Base members print first, and the separator is added only when the base reports it wrote
        // something, so the text never begins with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Emailed = ");
        // bool.ToString yields "True" or "False", capitalised, not the JSON literals true and
        // false.
        builder.Append(Emailed.ToString());
        builder.Append(", Printed = ");
        builder.Append(Printed.ToString());
        builder.Append(", Closed = ");
        builder.Append(Closed.ToString());
        builder.Append(", Draft = ");
        builder.Append(Draft.ToString());
        builder.Append(", Review = ");
        builder.Append(Review.ToString());
        builder.Append(", Approved = ");
        builder.Append(Approved.ToString());
        builder.Append(", Open = ");
        builder.Append(Open.ToString());
        builder.Append(", Balance = ");
        // decimal.ToString uses the current culture, so a balance of 1234.5 prints as "1234.5" or
        // "1234,5" depending on the thread's culture.
        builder.Append(Balance.ToString());
        builder.Append(", Overdue = ");
        builder.Append(Overdue.ToString());
        builder.Append(", State = ");
        builder.Append(State);
        // Always true, because this record always writes at least one member; ToString relies on
        // this to add the space before the closing brace.
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash, then for each property in declaration order multiplies the
        // running value by -1521134295 and adds that property's hash; the products exceed the int
        // range and wrap when arithmetic is unchecked. The properties here must match those
        // compared in Equals so that equal instances always hash alike.
        return (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Emailed)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Printed)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Closed)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Draft)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Review)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Approved)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Open)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(Balance)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Overdue)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(State);
    }

    public virtual bool Equals(InvoiceJsonState other)
    {
        // The reference check short-circuits comparing an instance with itself. After the base
        // check, && stops at the first differing property. State uses the default string comparer,
        // which is ordinal and case-sensitive, so "Open" and "open" differ.
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Emailed, other.Emailed) && EqualityComparer<bool>.Default.Equals(Printed, other.Printed) && EqualityComparer<bool>.Default.Equals(Closed, other.Closed) && EqualityComparer<bool>.Default.Equals(Draft, other.Draft) && EqualityComparer<bool>.Default.Equals(Review, other.Review) && EqualityComparer<bool>.Default.Equals(Approved, other.Approved) && EqualityComparer<bool>.Default.Equals(Open, other.Open) && EqualityComparer<decimal>.Default.Equals(Balance, other.Balance) && EqualityComparer<bool>.Default.Equals(Overdue, other.Overdue) && EqualityComparer<string>.Default.Equals(State, other.State);
    }
}

/// <summary>
/// Five access flags for a matter, with the same member pattern as InvoiceJsonState and no nullable
/// or culture-dependent members.
/// </summary>
public record MatterJsonAccess : System.Text.Json.JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MatterJsonAccess);
        }
    }

    public required bool Primary { get; init; }

    public required bool Involved { get; init; }

    public required bool Access { get; init; }

    public required bool Billing { get; init; }

    public required bool Rates { get; init; }

    /// <summary>
    /// Prints the five flags as True or False, for example "MatterJsonAccess { Primary = True, ...
    /// Rates = False }" when the base prints nothing.
    /// </summary>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("MatterJsonAccess { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Primary = ");
        builder.Append(Primary.ToString());
        builder.Append(", Involved = ");
        builder.Append(Involved.ToString());
        builder.Append(", Access = ");
        builder.Append(Access.ToString());
        builder.Append(", Billing = ");
        builder.Append(Billing.ToString());
        builder.Append(", Rates = ");
        builder.Append(Rates.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Each bool contributes 1 for true and 0 for false before the next multiplication, so the
        // position of a flag in the chain affects the result.
        return ((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Primary)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Involved)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Access)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Billing)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Rates);
    }

    public virtual bool Equals(MatterJsonAccess other)
    {
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Primary, other.Primary) && EqualityComparer<bool>.Default.Equals(Involved, other.Involved) && EqualityComparer<bool>.Default.Equals(Access, other.Access) && EqualityComparer<bool>.Default.Equals(Billing, other.Billing) && EqualityComparer<bool>.Default.Equals(Rates, other.Rates);
    }
}

/// <summary>
/// Create and edit flags for accounts, kept as a record of their own so they compare and hash
/// independently of the other permission records.
/// </summary>
public record MatterJsonPermissionsAccounts : System.Text.Json.JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MatterJsonPermissionsAccounts);
        }
    }

    public required bool Create { get; init; }

    public required bool Edit { get; init; }

    /// <summary>
    /// With Create true, Edit false and no base members, the result is
    /// "MatterJsonPermissionsAccounts { Create = True, Edit = False }".
    /// </summary>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("MatterJsonPermissionsAccounts { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Create = ");
        builder.Append(Create.ToString());
        builder.Append(", Edit = ");
        builder.Append(Edit.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Worked case with base hash b, Create true and Edit false: (b * -1521134295 + 1) *
        // -1521134295 + 0, computed in wrapping int arithmetic.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Create)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Edit);
    }

    public virtual bool Equals(MatterJsonPermissionsAccounts other)
    {
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Create, other.Create) && EqualityComparer<bool>.Default.Equals(Edit, other.Edit);
    }
}

/// <summary>
/// Billing permission flags plus a type string and a start time; this is the only record here that
/// carries a DateTimeOffset.
/// </summary>
public record MatterJsonPermissionsBilling : System.Text.Json.JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MatterJsonPermissionsBilling);
        }
    }

    public required bool View { get; init; }

    public required bool Create { get; init; }

    public required bool Edit { get; init; }

    public required bool Approve { get; init; }

    public required bool Submit { get; init; }

    public required bool Pay { get; init; }

    public required bool Email { get; init; }

    public required bool BillClient { get; init; }

    public required string Type { get; init; }

    /// <summary>
    /// DateTimeOffset equality compares the UTC instant, so 10:00 at +02:00 equals 08:00 at +00:00
    /// and both hash alike, even though ToString shows different offsets.
    /// </summary>
    public required DateTimeOffset OriginationStepDownStart { get; init; }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("MatterJsonPermissionsBilling { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("View = ");
        builder.Append(View.ToString());
        builder.Append(", Create = ");
        builder.Append(Create.ToString());
        builder.Append(", Edit = ");
        builder.Append(Edit.ToString());
        builder.Append(", Approve = ");
        builder.Append(Approve.ToString());
        builder.Append(", Submit = ");
        builder.Append(Submit.ToString());
        builder.Append(", Pay = ");
        builder.Append(Pay.ToString());
        builder.Append(", Email = ");
        builder.Append(Email.ToString());
        builder.Append(", BillClient = ");
        builder.Append(BillClient.ToString());
        builder.Append(", Type = ");
        // A null Type appends nothing, so the text ends in "Type = , OriginationStepDownStart =
        // ...".
        builder.Append(Type);
        builder.Append(", OriginationStepDownStart = ");
        // Formatted with the current culture's date and time pattern followed by the offset, so
        // the text can differ between machines for the same value.
        builder.Append(OriginationStepDownStart.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Ten properties fold in declaration order. The string hash of Type comes from the default
        // comparer, and the time hash comes from the UTC instant, which matches the equality rules
        // in Equals.
        return (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(View)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Create)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Edit)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Approve)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Submit)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Pay)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(BillClient)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(OriginationStepDownStart);
    }

    public virtual bool Equals(MatterJsonPermissionsBilling other)
    {
        // Type is compared ordinally and OriginationStepDownStart by instant. Two values that
        // differ only in offset therefore pass this check, and the instance's equality rests on
        // the eight flags and the type string.
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(View, other.View) && EqualityComparer<bool>.Default.Equals(Create, other.Create) && EqualityComparer<bool>.Default.Equals(Edit, other.Edit) && EqualityComparer<bool>.Default.Equals(Approve, other.Approve) && EqualityComparer<bool>.Default.Equals(Submit, other.Submit) && EqualityComparer<bool>.Default.Equals(Pay, other.Pay) && EqualityComparer<bool>.Default.Equals(Email, other.Email) && EqualityComparer<bool>.Default.Equals(BillClient, other.BillClient) && EqualityComparer<string>.Default.Equals(Type, other.Type) && EqualityComparer<DateTimeOffset>.Default.Equals(OriginationStepDownStart, other.OriginationStepDownStart);
    }
}

/// <summary>
/// Charge permissions: whether a charge may be created and whether something may be assigned to
/// one.
/// </summary>
public record MatterJsonPermissionsCharges : System.Text.Json.JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MatterJsonPermissionsCharges);
        }
    }

    public required bool Create { get; init; }

    public required bool AssignToCharge { get; init; }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("MatterJsonPermissionsCharges { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Create = ");
        builder.Append(Create.ToString());
        builder.Append(", AssignToCharge = ");
        builder.Append(AssignToCharge.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Same two-step fold as the accounts record, so Create true and AssignToCharge false gives
        // (b * -1521134295 + 1) * -1521134295 for base hash b.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Create)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AssignToCharge);
    }

    public virtual bool Equals(MatterJsonPermissionsCharges other)
    {
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Create, other.Create) && EqualityComparer<bool>.Default.Equals(AssignToCharge, other.AssignToCharge);
    }
}

/// <summary>
/// Two flags, ExpenseAttachments and Ledes, following the same member pattern as the permission
/// records.
/// </summary>
public record Codes : System.Text.Json.JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(Codes);
        }
    }

    public required bool ExpenseAttachments { get; init; }

    public required bool Ledes { get; init; }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();


        builder.Append("Codes { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the two flags in declaration order, after any base members and a separating comma.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("ExpenseAttachments = ");
        builder.Append(ExpenseAttachments.ToString());
        builder.Append(", Ledes = ");
        builder.Append(Ledes.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Only two bool hashes are folded in, so the result depends on the base hash and on at
        // most four flag combinations.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(ExpenseAttachments)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Ledes);
    }

    public virtual bool Equals(Codes other)
    {
        // Both flags must match after the reference and base checks. ExpenseAttachments is
        // compared first, so a difference there ends the check.
        return (object)this == (object)other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(ExpenseAttachments, other.ExpenseAttachments) && EqualityComparer<bool>.Default.Equals(Ledes, other.Ledes);
    }
}
