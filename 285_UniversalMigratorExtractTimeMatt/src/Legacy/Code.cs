using System.Text;

using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Represents a matching code, such as a Case or Event code. Note: in C#, required properties must be non-null
/// when loaded from the database and usually map to a non-nullable column, while optional properties must be nullable
/// AND when not null must not be blank (empty or whitespace only), and usually map to a nullable column.
/// </summary>
#pragma warning disable 9124
internal record Code : LegacyRecord<string>
{
    /// <summary>
    /// Read with TryParseString, whose second argument is true, the same flag used for every
    /// required string field.
    /// </summary>
    public required string Type { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// The debugger shows the code type and subject next to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Type).Data.Add(this.Subject);

    /// <summary>
    /// The null-forgiving operators assert that TmCCode and Coalesce give a non-null result for the
    /// id column.
    /// </summary>
    private static Code Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TmCCode(UniversalMigrator.Storage.Statements.SchemaNotation.Code.Id)!.Coalesce()!, // we use the Id to store the name/code
        Type = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Code.Type, true),
        Subject = Context.TmDescription(UniversalMigrator.Storage.Statements.SchemaNotation.Code.Subject),
        Description = Context.TryParseString(UniversalMigrator.Storage.Statements.SchemaNotation.Code.DescriptionRaw, true)
    };

    /// <summary>
    /// The SELECT must name the columns Parser reads, Subject included, since each read goes by
    /// column name.
    /// </summary>
    public static IAsyncEnumerable<Code> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
        SELECT
            {UniversalMigrator.Storage.Statements.SchemaNotation.Code.Type.TryParseString_AsSelect()}, -- Cannot be null due to nature of the get list query
            {UniversalMigrator.Storage.Statements.SchemaNotation.Code.DescriptionRaw.TryParseString_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Code.Subject.TmDescription_AsSelect()},
            {UniversalMigrator.Storage.Statements.SchemaNotation.Code.Id.TmCCode_AsSelect()}
        FROM [{Schema}].[{UniversalMigrator.Storage.Statements.SchemaNotation.Code.SchemaName}]
        ORDER BY [{UniversalMigrator.Storage.Statements.SchemaNotation.Code.Id.FullName}]
        """, Token);

    #region ToString() and equality members are manual to make them less messy when debugging

    /// <summary>
    /// Output shape is "Code { members }". PrintMembers always returns true, so a trailing space
    /// precedes the brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();

        Builder.Append(nameof(Code));
        Builder.Append(" { ");
        if (PrintMembers(Builder)) Builder.Append(' ');
        Builder.Append('}');

        return Builder.ToString();
    }

    // ReSharper disable once RedundantOverriddenMember
    protected override bool PrintMembers(StringBuilder builder)
    {
        bool Continues = base.PrintMembers(builder);
        if (Continues) builder.Append(", ");

        builder.Append("Type = "); builder.Append(this.Type);
        builder.Append(", "); builder.Append("Subject = "); builder.Append(this.Subject);
        builder.Append(", "); builder.Append("Description = "); builder.Append(this.Description);
        return true;
    }

    // ReSharper disable once RedundantOverriddenMember
    public override int GetHashCode()
    {
        // Combines the base hash with Type, Subject and Description in the order Equals compares
        // them.
        return
            ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Subject)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Description);
    }

    // ReSharper disable once RedundantOverriddenMember
    public virtual bool Equals(Code? other)
    {
        // The && binds tighter than ||, so the base and field checks run only when the references
        // differ.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.Type, other.Type) && EqualityComparer<string>.Default.Equals(this.Subject, other.Subject) && EqualityComparer<string>.Default.Equals(this.Description, other.Description);
    }

    #endregion
}
#pragma warning restore 9124
