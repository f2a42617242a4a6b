/*
 * Loads contact rows, for people or companies, from a source database schema as immutable records.
 * ListAsync writes one SELECT from the SchemaNotation.Contact columns and hands it, with Parser,
 * to LegacyParser.ListAsync, which returns the records as an async stream ordered by Id. Parser
 * reads each column back with the Context helper that pairs with the _AsSelect helper used in the
 * query. The hand-written ToString, PrintMembers, GetHashCode and Equals cover all fifteen
 * properties declared here, and each calls the base record first.
 */
using System.Data;
using System.Text;

using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Represents a 'contact' record in the "Oml" table (persons relating to open/closed cases). Note: in C#, required
/// properties must be non-null when loaded from the database and usually map to a non-nullable column, while
/// optional properties must be nullable AND when not null must not be blank (empty or whitespace only), and usually map to a nullable column.
/// </summary>
#pragma warning disable 9124
internal record Contact : ExtendableRecord
{
    /// <summary>
    /// Only the two timestamps are nullable: each is read from a date column plus a local-time
    /// column and then passed through OldIsNull.
    /// </summary>
    public required DateTime? Created_At_Local { get; init; }

    public required DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// True only when the text read from the IsCompany column equals that column's TmC value; any
    /// other text gives false.
    /// </summary>
    public required bool IsCompany { get; init; }

    /// <summary>
    /// Display_Number and the name, title, prefix, suffix and company properties are non-nullable
    /// strings, each read with TryParseString with its second argument set to true.
    /// </summary>
    public required string Display_Number { get; init; }

    public required string FullName { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Title { get; init; }

    public required string Prefix { get; init; }

    public required string Suffix { get; init; }

    /// <summary>
    /// Read through TmMemo rather than TryParseString, and selected after the custom-field columns
    /// in the query.
    /// </summary>
    public required string Memo { get; init; }

    public required string Company { get; init; }

    /// <summary>
    /// Filled from the matching UDF_ column, as is the reference code below; these two are the last
    /// columns in the SELECT.
    /// </summary>
    public required string PcLaw_Contact_Id { get; init; }

    public required string PcLaw_Contact_ReferenceCode { get; init; }

    /// <summary>
    /// The cast hands the two-name array to Add as an IEnumerable&lt;string&gt;, which selects that
    /// overload, so the display data holds FirstName and LastName.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>)new[] { FirstName, LastName });

    /// <summary>
    /// Builds one record from a result row. Codes and CustomValuesByColumn come from the base type.
    /// Every other assignment reads the SchemaNotation.Contact column whose _AsSelect helper
    /// appears in ListAsync, so the two lists have to change together.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TmId(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Id),
        IsCompany = Context.TryParseText(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.IsCompany, true).Equals(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.IsCompany.TmC),
        Memo = Context.TmMemo(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Memo),
        Display_Number = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Display_Number, true),
        FullName = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.FullName, true),
        FirstName = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.FirstName, true),
        MiddleName = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.MiddleName, true),
        LastName = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.LastName, true),
        Company = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Company, true),
        Title = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Title, true),
        Prefix = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Prefix, true),
        Suffix = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Suffix, true),
        Codes = Context.TmCCode(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Codes),
        CustomValuesByColumn = Context.CustomFields(
            UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas.Contact.CustomFields),

        PcLaw_Contact_Id = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.UDF_PcLaw_Contact_Id, true),
        PcLaw_Contact_ReferenceCode = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.UDF_PcLaw_Contact_Ref_Code, true),
        Created_At_Local = Context.TmCreatedAt(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Created_At, UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Created_At_Local).OldIsNull(),
        Updated_At_Local = Context.TmUpdatedAt(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Updated_At, UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Updated_At_Local).OldIsNull(),
    };

    /// <summary>
    /// Table and Id names are wrapped in square brackets, and the IsCompany select is the only one
    /// in this text given an AS clause, using that column's Name. Schema goes into the FROM clause
    /// and into CustomFields_AsSelect. Rows are ordered by Id's FullName, and Token is forwarded.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
        SELECT
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Id.TmId_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Created_At.TmCreatedAt_AsSelect(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Created_At_Local.TmTime_AsSelect())},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Updated_At.TmUpdatedAt_AsSelect(UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Updated_At_Local.TmTime_AsSelect())},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.IsCompany.TryParseText_AsSelect()} AS [{UniversalMigrator.Storage.Statements.SchemaNotation.Contact.IsCompany.Name}],
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Display_Number.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.FullName.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.FirstName.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.MiddleName.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.LastName.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Company.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Title.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Prefix.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Suffix.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Codes.TmCCode_AsSelect()},
            {UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.DataReaderExtensions.CustomFields_AsSelect(Schema, UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas.Contact.CustomFields)},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Memo.TmMemo_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.UDF_PcLaw_Contact_Id.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Contact.UDF_PcLaw_Contact_Ref_Code.TryParseString_AsSelect()}
        FROM [{Schema}].[{UniversalMigrator.Storage.Statements.SchemaNotation.Contact.SchemaName}]
        ORDER BY [{UniversalMigrator.Storage.Statements.SchemaNotation.Contact.Id.FullName}]
        """, Token);

    #region ToString() and equality members are manual to make them less messy when debugging

    /// <summary>
    /// Gives "Contact { ... }" with the member list from PrintMembers; since that always returns
    /// true, a space always precedes the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();

        Builder.Append(nameof(Contact));
        Builder.Append(" { ");
        if (PrintMembers(Builder)) Builder.Append(' ');
        Builder.Append('}');

        return Builder.ToString();
    }

    // ReSharper disable once RedundantOverriddenMember
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows the base output only when the base reports that it wrote members.
        bool Continues = base.PrintMembers(builder);
        if (Continues) builder.Append(", ");

        // A null timestamp prints as an empty value, since Nullable ToString returns an empty
        // string when there is no value.
        builder.Append("Created_At_Local = "); builder.Append(this.Created_At_Local.ToString());
        builder.Append(", "); builder.Append("Updated_At_Local = "); builder.Append(this.Updated_At_Local.ToString());
        builder.Append(", "); builder.Append("IsCompany = "); builder.Append(this.IsCompany.ToString());

        // The string properties are appended directly; a null one would add nothing after its
        // label.
        builder.Append(", "); builder.Append("Display_Number = "); builder.Append(this.Display_Number);
        builder.Append(", "); builder.Append("FullName = "); builder.Append(this.FullName);
        builder.Append(", "); builder.Append("FirstName = "); builder.Append(this.FirstName);
        builder.Append(", "); builder.Append("MiddleName = "); builder.Append(this.MiddleName);
        builder.Append(", "); builder.Append("LastName = "); builder.Append(this.LastName);
        builder.Append(", "); builder.Append("Title = "); builder.Append(this.Title);
        builder.Append(", "); builder.Append("Prefix = "); builder.Append(this.Prefix);
        builder.Append(", "); builder.Append("Suffix = "); builder.Append(this.Suffix);
        builder.Append(", "); builder.Append("Memo = "); builder.Append(this.Memo);
        builder.Append(", "); builder.Append("Company = "); builder.Append(this.Company);
        builder.Append(", "); builder.Append("PcLaw_Contact_Id = "); builder.Append(this.PcLaw_Contact_Id);
        builder.Append(", "); builder.Append("PcLaw_Contact_ReferenceCode = "); builder.Append(this.PcLaw_Contact_ReferenceCode);
        // Always true, so ToString always adds its trailing space.
        return true;
    }

    // ReSharper disable once RedundantOverriddenMember
    public override int GetHashCode()
    {
        // Starts from the base hash, then for each property in declaration order multiplies by
        // -1521134295 and adds that property's hash, with int wrapping in the default unchecked
        // context. A null timestamp hashes to 0, so with a base hash of 3 and a null
        // Created_At_Local the first step gives 3 × -1521134295 + 0 = -4563402885, which wraps to
        // -268435589. A new property needs a term here and in Equals.
        return
            ((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Created_At_Local)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Updated_At_Local)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsCompany)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Display_Number)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.FullName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MiddleName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Title)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Prefix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Suffix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Memo)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Company)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PcLaw_Contact_Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PcLaw_Contact_ReferenceCode);
    }

    // ReSharper disable once RedundantOverriddenMember
    public virtual bool Equals(Contact? other)
    {
        // Because && binds tighter than ||, this is true for the same instance, or else only if
        // base.Equals holds and all fifteen properties match. Strings compare ordinally, so names
        // differing only in case, such as "Smith" and "smith", make two contacts unequal.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<DateTime?>.Default.Equals(this.Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(this.Updated_At_Local, other.Updated_At_Local) && EqualityComparer<bool>.Default.Equals(this.IsCompany, other.IsCompany) && EqualityComparer<string>.Default.Equals(this.Display_Number, other.Display_Number) && EqualityComparer<string>.Default.Equals(this.FullName, other.FullName) && EqualityComparer<string>.Default.Equals(this.FirstName, other.FirstName) && EqualityComparer<string>.Default.Equals(this.MiddleName, other.MiddleName) && EqualityComparer<string>.Default.Equals(this.LastName, other.LastName) && EqualityComparer<string>.Default.Equals(this.Title, other.Title) && EqualityComparer<string>.Default.Equals(this.Prefix, other.Prefix) && EqualityComparer<string>.Default.Equals(this.Suffix, other.Suffix) && EqualityComparer<string>.Default.Equals(this.Memo, other.Memo) && EqualityComparer<string>.Default.Equals(this.Company, other.Company) && EqualityComparer<string>.Default.Equals(this.PcLaw_Contact_Id, other.PcLaw_Contact_Id) && EqualityComparer<string>.Default.Equals(this.PcLaw_Contact_ReferenceCode, other.PcLaw_Contact_ReferenceCode);
    }

    #endregion
}
#pragma warning restore 9124
