/*
 * Records for conversations, their messages, participants and memberships, each mapped to a table
 * by its Table attribute and serialized with System.Text.Json. Messages, conversations and
 * memberships refer to documents, matters and each other through IdReferenceJson values instead of
 * nesting whole records. Participants deserialize into user, contact, external-user or null types
 * chosen by a type discriminator. Each record appends its own text and status flags to the base
 * debugger display.
 */
namespace CYNOVIA.Clio.Entities.Json;

using Attributes;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

[Table("CONVERSATION_MESSAGE")]
public record ConversationMessageJson : JsonBase<long, ConversationMessageJson>
{
    public string? Body { get; init; }

    public ConversationParticipantJson? Sender { get; init; }

    public IdReferenceJson<long, DocumentJson>? Document { get; init; }

    public IdReferenceJson<long, ConversationJson>? Conversation { get; init; }

    /// <summary>
    /// Nullable so that a missing receivers list stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<ConversationParticipantJson>? Receivers { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Body);
    }
}

[Table("CONVERSATION_PARTICIPANT")]
[JsonDerivedType(typeof(JsonNull), TypeDiscriminator.Null)]
[JsonDerivedType(typeof(UserJson), TypeDiscriminator.User)]
[JsonDerivedType(typeof(ContactJson), TypeDiscriminator.Contact)]
[JsonDerivedType(typeof(ExternalUserJson), TypeDiscriminator.ExternalUser)]
public record ConversationParticipantJson : PolymorphicObjectJson<long>
{
    public bool? Enabled { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Status.IsEnabled(Enabled ?? false);
    }
}

[Table("CONVERSATION")]
public record ConversationJson : JsonBase<long, ConversationJson>
{
    public string? Subject { get; init; }

    public bool? Archived { get; init; }

    /// <summary>
    /// First and last messages are held as id references, so reading them needs a separate lookup
    /// of the messages.
    /// </summary>
    public IdReferenceJson<long, ConversationMessageJson>? First_Message { get; init; }

    public IdReferenceJson<long, ConversationMessageJson>? Last_Message { get; init; }

    public IdReferenceJson<long, MatterJson>? Matter { get; init; }

    public ImmutableArray<ConversationMembershipJson>? Memberships { get; init; }

    public ImmutableArray<IdReferenceJson<long, DocumentJson>>? Documents { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Status.IsArchived(Archived ?? false);
    }
}

[Table("CONVERSATION_MEMBERSHIP")]
public record ConversationMembershipJson : JsonBase<long, ConversationMembershipJson>
{
    /// <summary>
    /// Unlike the nullable flags on the other records, Read and Archived default to false when the
    /// JSON omits them.
    /// </summary>
    public bool Read { get; init; }

    public bool Archived { get; init; }

    public PolymorphicObjectJson? Member { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddFlag(Read, nameof(Read))
            .Data.AddFlag(Archived, nameof(Archived));
    }
}
