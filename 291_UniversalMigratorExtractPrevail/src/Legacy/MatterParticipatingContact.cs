/*
 * Reads every row of the ParticipatingContact table into immutable records that link a contact to
 * a matter, with a participant type and client and opposing-party flags. ListAsync hands the SQL
 * and the private Parser to LegacyParser.ListAsync, which builds one record per row through a
 * DataReaderParserContext. Equals, GetHashCode, PrintMembers and the copy constructor each handle
 * the same seven members on top of EditableRecord's. A member added to the record must be added to
 * all four.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Globals;

internal record MatterParticipatingContact : EditableRecord
{
    /// <summary>
    /// Returning this record's own type gives record equality checks the runtime type they compare
    /// against.
    /// </summary>
    protected override Type EqualityContract => typeof(MatterParticipatingContact);

    /// <summary>
    /// Adds the participant type to whatever the base debugger display already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
    }

    private static MatterParticipatingContact Parser(
        DataReaderParserContext Context)
    {
        // Globals.IsClient and Globals.AdditionalInformation need the class prefix because the
        // bare names would resolve to this record's own properties, not to the statically imported
        // constants.
        MatterParticipatingContact Output = new()
        {
            Id = Context.TryParseId(Upload_ID),
            MatterId = Context.TryParseString(MatterGuid, true),
            ContactId = Context.TryParseString(ContactGuid, true),
            Type = Context.TryParseString(ParticipantType, true),
            IsClient = Context.TryParseBool(Globals.IsClient),
            IsOpposingParty = Context.TryParseBool(Opposes),
            AdditionalInformation =
                Context.TryParseAdditionalInformation(Globals.AdditionalInformation),
            CustomFieldValues = Context.TryParseCustomFieldValues(),
            Created_At = Context.TryParseCreatedAt(CreatedAt),
            Created_By = Context.TryParseCreatedBy(CreatedBy),
            Updated_At = Context.TryParseUpdatedAt(UpdatedAt),
            Updated_By = Context.TryParseUpdatedBy(UpdatedBy)
        };

        return Output;
    }

    /// <summary>
    /// Rows are sorted by matter, then contact, then participant type, so all participants of one
    /// matter arrive together and in the same order on every run.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string Query =
            @"SELECT
				*
			FROM
				ParticipatingContact
			ORDER BY
				MatterGuid,
				ContactGuid,
				ParticipantType";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
            Token);
    }

    /// <summary>
    /// Gives the text the same record shape, "ParticipatingContact { ... }". The space before the
    /// closing brace depends on PrintMembers, which here always returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();
        Builder.Append("ParticipatingContact");
        Builder.Append(" { ");

        if(PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// The labels differ from the property names: ContactId prints as ClientGUID, IsOpposingParty
    /// as Opposes and CustomFieldValues as AdditionalFields. Searches of logged output must use
    /// these labels.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        // The Comma separator goes in only when the base printed something, so the member list
        // never begins with a separator.
        if(base.PrintMembers(Builder))
            Builder.Append(Comma);

        Builder.Append("MatterGUID = ");
        Builder.Append(MatterId);

        Builder.Append(", ");
        Builder.Append("ClientGUID = ");
        Builder.Append(ContactId);

        Builder.Append(", ");
        Builder.Append("ParticipantType = ");
        Builder.Append(Type);

        Builder.Append(", ");
        Builder.Append("IsClient = ");
        Builder.Append(IsClient);

        Builder.Append(", ");
        Builder.Append("Opposes = ");
        Builder.Append(IsOpposingParty);

        Builder.Append(", ");
        Builder.Append("AdditionalInformation = ");
        Builder.Append(AdditionalInformation);

        Builder.Append(", ");
        Builder.Append("AdditionalFields = ");
        Builder.Append(CustomFieldValues);

        return true;
    }

    /// <summary>
    /// Combines the base hash with exactly the members Equals compares, so equal records hash
    /// alike. The two lists must change together.
    /// </summary>
    public override int GetHashCode()
    {
        HashCode Code = new();

        Code.Add(base.GetHashCode());
        Code.Add(MatterId);
        Code.Add(ContactId);
        Code.Add(Type);
        Code.Add(IsClient);
        Code.Add(IsOpposingParty);
        Code.Add(AdditionalInformation);
        Code.Add(CustomFieldValues);

        return Code.ToHashCode();
    }

    /// <summary>
    /// The empty-string initializer never survives. Because the property is required, every object
    /// initializer must set it, and the copy constructor assigns it as well.
    /// </summary>
    public required string MatterId { get; init; } = string.Empty;

    public required string ContactId { get; init; } = string.Empty;

    public required string Type { get; init; } = string.Empty;

    public required bool IsClient { get; init; }

    public required bool IsOpposingParty { get; init; }

    public required string AdditionalInformation { get; init; } = string.Empty;

    public required ImmutableDictionary<string, object?> CustomFieldValues
    {
        get;
        init;
    }

    // Equality

    public virtual bool Equals(MatterParticipatingContact? other)
    {
        // The same instance is equal without comparing any members.
        if(ReferenceEquals(this, other))
            return true;

        // Members of other are read only after base.Equals(other) succeeds, so that call must
        // reject null. CustomFieldValues goes through object.Equals. ImmutableDictionary does not
        // override Equals, so this is a reference comparison. A with-copy shares the same
        // dictionary instance and therefore stays equal.
        bool Output = base.Equals(other) && string.Equals(MatterId, other.MatterId) &&
            string.Equals(ContactId, other.ContactId) && string.Equals(Type, other.Type) &&
            IsClient.Equals(other.IsClient) &&
            IsOpposingParty.Equals(other.IsOpposingParty) &&
            string.Equals(AdditionalInformation, other.AdditionalInformation) &&
            Equals(CustomFieldValues, other.CustomFieldValues);

        return Output;
    }

    // Copy

    [SetsRequiredMembers]
    protected MatterParticipatingContact(MatterParticipatingContact original)
        : base(original)
    {
        // A with-expression calls this constructor. [SetsRequiredMembers] lets it skip the
        // required-member initializer check, so each required property must be assigned here by
        // hand. CustomFieldValues copies the reference, and the copy shares the immutable
        // dictionary.
        MatterId = original.MatterId;
        ContactId = original.ContactId;
        Type = original.Type;
        IsClient = original.IsClient;
        IsOpposingParty = original.IsOpposingParty;
        AdditionalInformation = original.AdditionalInformation;
        CustomFieldValues = original.CustomFieldValues;
    }
}
