/*
 * Data records for contacts, addresses, users, accounts, referral sources and signable documents,
 * each deriving from JsonBase. Each record that overrides GetDebuggerDisplayBuilder first takes
 * the base builder's output and then appends its own type, data, postfix or status entries, so the
 * base entries always come first. An extension method works out a signable document's state from
 * its Completed flag and Signed_At text.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

using System.Collections.Immutable;

public record PhoneNumberJson : JsonBase {
    public PhoneNumberJsonName Name { get; init; }

    public string Number { get; init; } = null!;

    public bool? Default_Number { get; init; }

    public DateTime Created_At { get; init; }

    public DateTime Updated_At { get; init; }

    /// <summary>
    /// A null Default_Number is shown as not default, so only an explicit true marks the number as
    /// default.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Name)
            .Data.Add(Number)
            .Status.IsDefault(Default_Number ?? false);
    }
}


public record PostalAddressJson : JsonBase {
    public PostalAddressJsonName Name { get; init; }

    public string Street { get; init; } = null!;

    public string City { get; init; } = null!;

    public string Postal_Code { get; init; } = null!;

    public string Province { get; init; } = null!;

    public string Country { get; init; } = null!;

    public DateTime Created_At { get; init; }

    public DateTime Updated_At { get; init; }

    public bool? Default_Address { get; init; }

    /// <summary>
    /// Only Street is added as data; city, postal code, province and country are left out of the
    /// debugger text. A null Default_Address counts as false.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Name)
            .Data.Add(Street)
            .Status.IsDefault(Default_Address ?? false);
    }
}


public record AccountJson : JsonBase {
    public ImmutableList<UserJson> Users { get; init; } = null!;
}



/// <summary>
/// Unlike the other records, these properties use set instead of init, so a UserJson can be changed
/// after it is constructed.
/// </summary>
public record UserJson : JsonBase {
    public string Iana_Time_Zone { get; set; } = null!;

    public string Time_Zone { get; set; } = null!;

    public string Email { get; set; } = null!;

    public string Full_Name { get; set; } = null!;

    public string First_Name { get; set; } = null!;

    public string Last_Name { get; set; } = null!;

    public string Initials { get; set; } = null!;

    public string Role { get; set; } = null!;

    public bool Deactivated { get; set; }

    public DateTime Created_At { get; set; }

    /// <summary>
    /// Deactivated is passed to IsNotEnabled, so a true value marks the user as not enabled.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Role)
            .Data.Add(Email)
            .Postfix.Add(Full_Name)
            .Status.IsNotEnabled(Deactivated);
    }
}



public record ReferralSourceJson : JsonBase {
    public string Name { get; init; } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}



public record SignableDocumentFileJson : JsonBase {
    public string Title { get; init; } = null!;

    public bool Completed { get; init; }

    public SlugJson<MatterJson> Matter { get; init; } = null!;

    public DateTimeJson Sent_At { get; init; }

    /// <summary>
    /// Signed_At is kept as a string, unlike the DateTimeJson timestamps around it, and GetState
    /// only tests it for blankness.
    /// </summary>
    public string Signed_At { get; init; } = null!;

    public DateTimeJson Created_At { get; init; }

    public DateTimeJson Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Title)
            .Status.IsComplete(Completed);
    }
}



public static class SignableDocumentFileJsonExtensions {
    /// <summary>
    /// Completed is checked first. Completed false gives PendingSignature whatever Signed_At holds.
    /// Completed true with a blank Signed_At gives Draft, and completed with any non-blank text
    /// gives Signed.
    /// </summary>
    public static SignableDocumentFileJsonState GetState(this SignableDocumentFileJson This) {
        var result = SignableDocumentFileJsonState.Unknown;
        if (This.Completed) {
            if (This.Signed_At.IsBlank())
                result = SignableDocumentFileJsonState.Draft;
            else result = SignableDocumentFileJsonState.Signed;
        }
        else result = SignableDocumentFileJsonState.PendingSignature;
        return result;
    }
}
