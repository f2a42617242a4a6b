/*
 * Reads every row of contact_category_participating_contact as a record that links a category code
 * to a contact key, identified by the row's numeric id. No filtering or de-duplication is done.
 * ListAsync hands the query and the row parser to LegacyParser, which yields the records as an
 * async stream. ToString and PrintMembers build a record-style text form: the base record's
 * members first, then the two link fields.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
internal record ContactCategoryParticipatingContact : LegacyRecord<long>
{
    /// <summary>
    /// Contacts_Category
    /// </summary>
    public required string ContactCategoryId { get; init; }

    /// <summary>
    /// Contacts.rp_key
    /// </summary>
    public required string ContactRpKey { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display takes whatever the base builds and adds the category and contact
        // key in its Postfix section.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .Add(ContactCategoryId, ContactRpKey)
            ;
    }

    /// <summary>
    /// The column names read here must match the aliases in the query: "id" becomes a long, and
    /// "category" and "contact_rp_key" become strings.
    /// </summary>
    private static ContactCategoryParticipatingContact Parser(DataReaderParserContext Context)
    {
        return new ContactCategoryParticipatingContact
        {
            Id = Context.TryParseLong("id"),
            ContactCategoryId = Context.TryParseString("category", true),
            ContactRpKey = Context.TryParseString("contact_rp_key", true),
        };
    }

    /// <summary>
    /// Returns a RAW list of all contact categories participants.
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<ContactCategoryParticipatingContact> ListAsync
        (string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        const string Body = /*lang=sqlite*/
            """
            select
                "id",
                "category" as "category",
                "contact_rp_key" as contact_rp_key
            from
                "contact_category_participating_contact"
            """;

        // ContactCategory.ListAsync runs the same query but keeps only distinct non-blank
        // categories. This method returns every row as it is, including blank categories and
        // repeated pairs.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Body, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContactCategoryParticipatingContact")
            .Append(" { ");
        // A trailing space is written only when PrintMembers reports that it wrote members. Here
        // it always does, giving text such as "ContactCategoryParticipatingContact { ...,
        // ContactCategoryId = A, ContactRpKey = K }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " separator is added only when the base record printed something, so the output
        // never starts with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }


        builder.Append("ContactCategoryId")
            .Append(" = ")
            .Append(this.ContactCategoryId);

        builder.Append(", ")
            .Append("ContactRpKey")
            .Append(" = ")
            .Append(this.ContactRpKey);

        // Returning true tells ToString that members were written, so it adds the space before the
        // closing brace.
        return true;
    }
}
