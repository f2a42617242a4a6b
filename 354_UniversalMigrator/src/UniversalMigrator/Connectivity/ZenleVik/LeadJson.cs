/*
 * Models a lead record for the ZenleVik connector on top of JsonBase<long>. It holds nullable id
 * references to a matter, a referring contact and a referral source, along with contact details,
 * custom field values and status fields. Its debugger display extends the base display with the
 * lead's name and email.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record LeadJson : JsonBase<long>
{
    public IdReferenceJson<long?, MatterJson>? Case { get; init; }

    public IdReferenceJson<long?, ContactJson>? Referred_By { get; init; }

    public IdReferenceJson<long?, ReferralSourceJson>? Referral_Source_Reference { get; init; }

    public ImmutableArray<CustomFieldValueJson>? Custom_Field_Values { get; init; }

    public string? Email { get; init; }

    public string? First_Name { get; init; }

    public string? Middle_Initial { get; init; }

    public string? Last_Name { get; init; }

    public AddressJson Address { get; init; }

    public string? Cell_Phone_Number { get; init; }

    public string? Work_Phone_Number { get; init; }

    public string? Home_Phone_Number { get; init; }

    public string? Lead_Details { get; init; }

    public DateTimeOffset? Birthdate { get; init; }

    public string? Drivers_License_Number { get; init; }

    public string? Drivers_License_State { get; init; }

    public string? Status { get; init; }

    public bool Approved { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Starts from the base builder, so the base display data comes first. The three name parts
        // are then added together as one data group, and Email goes in as the postfix, with no
        // null checks at this point.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add([First_Name, Middle_Initial, Last_Name]).Postfix.Add(Email);
    }
}
