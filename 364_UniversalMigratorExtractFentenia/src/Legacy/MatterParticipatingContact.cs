namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Resources = global::UniversalMigrator.Extract.Resources;

/// <summary>
/// Identifies a participating contact, the case and the role the contact played.
/// </summary>
internal record MatterParticipatingContact : BaseRecord
{
    /// <summary>
    /// Gets the unique identifier for the matter/case.
    /// </summary>
    public required Guid? MatterId { get; init; }

    /// <summary>
    /// Gets the unique identifier for the contact.
    /// </summary>
    public required Guid? ContactId { get; init; }

    /// <summary>
    /// Gets the unique identifier for the participant/contact role.
    /// </summary>
    public required Guid? RoleId { get; init; }

    /// <summary>
    /// Gets a value indicating whether the contact is the primary client of the matter.
    /// </summary>
    public required bool IsPrimaryClient { get; init; }

    /// <summary>
    /// Adds no members to the debugger display, so it shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)

        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Maps one reader row to a record; each role-specific field is read under its column alias in
    /// the query, the matter under its alias as spelled there (with a Cyrillic letter).
    /// </summary>
    private static MatterParticipatingContact Parser(
        DataReaderParserContext Context)

        => new()
        {
            // The query selects no id, names or audit columns, so they are read only where the result has them.
            Id = Context.ColumnNames.Contains(Resources.Id) ? Context.Id(
                ParserKey: Resources.Id) : default,
            DisplayName = Context.ColumnNames.Contains(Resources.DisplayName) ? Context.DisplayName(
                ParserKey: Resources.DisplayName) : null,
            DisplayText = Context.ColumnNames.Contains(Resources.DisplayText) ? Context.DisplayText(
                ParserKey: Resources.DisplayText) : null,
            Created_At_Utc = Context.ColumnNames.Contains(Resources.Created_At_Utc) ? Context.Created_At(
                ParserKey: Resources.Created_At_Utc) : default,
            Updated_At_Utc = Context.ColumnNames.Contains(Resources.Updated_At_Utc) ? Context.Updated_At(
                ParserKey: Resources.Updated_At_Utc) : default,
            Created_By = Context.ColumnNames.Contains(Resources.Created_By) ? Context.Created_By(
                ParserKey: Resources.Created_By) : null,
            Updated_By = Context.ColumnNames.Contains(Resources.Updated_By) ? Context.Updated_By(
                ParserKey: Resources.Updated_By) : null,
            ContactId = Context.ContactId(
                ParserKey: "Contact_ProxyId"),
            MatterId = Context.MatterId(
                ParserKey: "\u0412 Matter_ProxyIdentifier"),
            RoleId = Context.MatterParticipantRoleId(
                ParserKey: "ParticipantRole_CustomType"),
            IsPrimaryClient = Context.TryParseBool(
                FieldName: "PrimaryClient")
        };

    /// <summary>
    /// Streams every case participant; rows the parser turns into a default record are dropped by
    /// WhereIsNotDefault.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // When ec.client_id is above zero the client's proxy id is taken, otherwise the contact's,
        // and PrimaryClient is 1 only in that same case, so a null or zero client_id always gives
        // 0. Every row gets the same matter value, and the role is picked between two fixed values
        // by contact_is_client.
        const string PARTICIPANTS_CASE = "select  cast (case when ec.client_id > 0 then c1.contact_proxy_id else c2.contact_proxy_id end as varchar(40)) as Contact_ProxyId, cast ('3203E901-00CB-4A77-8A90-2E5747F9BADD' as varchar(40)) as В Matter_ProxyIdentifier , cast (case when contact_is_client=1 then '239b6111-bace-55f5-86e5-d926ff9e9554' else cast('30ddaf9a-e92a-507f-a565-0eb09b7cdfcc' as varchar(36)) end as varchar(40)) as ParticipantRole_CustomType , cast (case when (ec.client_id is not null and ec.client_id>0) then 1 else 0 end as varchar(2)) as PrimaryClient from case_contact ec left outer join Contact_ContactIdentifier c1 on c1.contact_id = dbo.func_Get_Real_ContactId(ec.client_id) left outer join Contact_ContactIdentifier c2 on c2.contact_id = dbo.func_Get_Real_ContactId(ec.contact_id)";

        // The record has no IsSeparator member, so only default rows are filtered here.
        return LegacyParser.ListAsync<MatterParticipatingContact>(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Parser: Parser,
                    Query: PARTICIPANTS_CASE,
                    Token: Token)
                .WhereIsNotDefault();
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterParticipatingContact));
        builder.Append(" { ");

        // The space is added only when members were printed, giving "{ ... }" rather than "{ }"
        // with padding.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints the member.
    /// </summary>
    /// <param name="builder">The builder.</param>
    /// <returns>True if successful.</returns>
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        // The base members are separated from this type's members by "; "; within this type,
        // members are separated by ", ".
        if (base.PrintMembers(builder))
        {
            builder.Append("; ");
        }

        builder.Append(nameof(this.MatterId));
        builder.Append(" = ");
        // A null Guid? prints as an empty string, so a missing id shows as "MatterId = ".
        builder.Append(this.MatterId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.ContactId));
        builder.Append(" = ");
        builder.Append(this.ContactId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.RoleId));
        builder.Append(" = ");
        builder.Append(this.RoleId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.IsPrimaryClient));
        builder.Append(" = ");
        builder.Append(this.IsPrimaryClient.ToString());
        return true;
    }

    /// <summary>
    /// The copy constructor.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterParticipatingContact(MatterParticipatingContact original)
        : base(original)
    {
        // Copies the members declared here; the base copy constructor handles the inherited ones,
        // and SetsRequiredMembers lets with-expressions skip the required initialisers.
        MatterId = original.MatterId;
        ContactId = original.ContactId;
        RoleId = original.RoleId;
        IsPrimaryClient = original.IsPrimaryClient;
    }
}
