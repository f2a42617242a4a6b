/*
 * Reads rows that pair employment entries with matters from the legacy database into immutable
 * Employment_Related_Matter records. ListAsync joins the schema constants into a query and hands
 * it to LegacyParser, with the private Parser as the row mapper. The two declared string fields
 * take part in the text form, hash, equality and copying alongside the base members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// Represenst a legacy EMPLOYMEN_REL database table row
/// </summary>
internal record Employment_Related_Matter : LegacyRecord<String>
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(Employment_Related_Matter);

    /// <summary>EmploymentID</summary>
    public required string EmploymentId { get; init; }
    /// <summary>MatterID</summary>
    public required string MatterId { get; init; }

    /// <summary>
    /// Builds one record per row from the ID and MatterID columns; every required member must
    /// appear in the initializer for the creation to compile.
    /// </summary>
    private static Employment_Related_Matter Parser(DataReaderParserContext Context)
    {
        return new()
        {
            // ID 
            Id = Context.TryParseId(Schemas.Common.ID),
            // EMPLOYMENTID 
            EmploymentId = Context.TryParseId(Schemas.Common.ID),
            // MATTERID 
            MatterId = Context.TryParseString(Schemas.Legacy_Common.MatterID, true),
        };
    }

    /// <summary>Lists all records loaded from there database.</summary>
    /// <param name="ConnectionString">Connection string to use</param>
    /// <param name="ConnectionType">Underlying database type</param>
    /// <param name="Token">Cancellation Token</param>
    public static IAsyncEnumerable<Employment_Related_Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {

        // Constant query text joined at compile time from the schema strings; changing either
        // constant changes what every call selects.
        const string SelectCommand = Schemas.Query + Schemas.Legacy_Employment.Select;

        // Parser is passed as the row mapper, and the resulting sequence is returned without being
        // awaited here.
        var Records = LegacyParser
            .ListAsync(
                ConnectionString: ConnectionString,
                ConnectionType: ConnectionType,
                Parser: Parser,
                Query: SelectCommand,
                Token: Token
            );

        return Records;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(Employment_Related_Matter));
        Builder.Append(@" { ");
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base printed something; output then reads like
        // EmploymentId = E1, MatterId = M1. Returning true makes ToString add the space before the
        // closing brace.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(EmploymentId));
        builder.Append(" = ");
        builder.Append(EmploymentId); //string
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId); //string
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    => (base.GetHashCode() * -1521134295
        + EqualityComparer<String>.Default.GetHashCode(EmploymentId)) * -1521134295
        + EqualityComparer<String>.Default.GetHashCode(MatterId);

    /// <inheritdoc/>
    public virtual bool Equals(Employment_Related_Matter? other)
    => ReferenceEquals(this, other) || base.Equals(other)
&& EqualityComparer<String>.Default.Equals(EmploymentId, other.EmploymentId)
&& EqualityComparer<String>.Default.Equals(MatterId, other.MatterId)
    ;

    /// <summary>
    /// Copy constructor behind with expressions. SetsRequiredMembers lets it stand without an
    /// initializer, and any field added later must be copied here too or copies lose it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Employment_Related_Matter(Employment_Related_Matter original)
        : base(original)
    {
        EmploymentId = original.EmploymentId;
        MatterId = original.MatterId;
    }

    /// <summary>
    /// Needed for the new() in Parser, because the copy constructor suppresses the implicit
    /// parameterless one.
    /// </summary>
    public Employment_Related_Matter()
    {
    }
}
