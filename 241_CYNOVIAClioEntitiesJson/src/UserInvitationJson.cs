using System.Collections.Immutable;
using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>Describes an invitation to join the firm</summary>
public record UserInvitationJson : JsonBase<long, UserInvitationJson> {
    /// <summary>The primary account ID of the firm</summary>
    public long Account_Id {
        get;
        init;
    }

    /// <summary>The unique identifier of the user sending the invitation</summary>
    public long? UID {
        // Nullable, unlike the account id, so an invitation can exist without a known sender.
        get;
        init;
    }

    /// <summary>The type of user, such as Standard or Lite</summary>
    public UserSubscriptionType User_Type {
        get;
        init;
    }

    /// <summary>The email address where the invitation is being sent</summary>
    public string Email {
        // The only field shown in the invitation's debugger display.
        get;
        init;
    }

    /// <summary>The optional message to include in the invitation</summary>
    public string Message {
        get;
        init;
    }

    /// <summary>All of the groups the user will joint, if their invitation
    /// is accepted (only for new and existing users)</summary>
    public ImmutableArray<IdReferenceJson<long, GroupJson>>? Groups {
        // A nullable immutable array: null means no groups were given, which differs from an empty
        // array, and callers must check HasValue before reading.
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email);
}
