/*
 * Lists employment attachment rows from the legacy database as Employment_Attachment records. The
 * rows are first read as base Attachment values by a private parser that calls the shared
 * Attachment.Parser with the employment ID column. Each row is then projected into the derived
 * record by copying its members. The record adds no fields, so text, hash and equality all defer
 * to Attachment, with only the type name and equality contract differing.
 */
using System.Data;

using System.Text;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// EMPLOYMENA
/// </summary>
internal record Employment_Attachment : Attachment
{

    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(Employment_Attachment);

    /// <summary>Lists all records provided.</summary>
    /// <param name="ConnectionString">Connection string to use</param>
    /// <param name="ConnectionType">Underlying database type</param>
    /// <param name="Token">Cancellation Token</param>
    public static new IAsyncEnumerable<Employment_Attachment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Rows = ListInternalAsync(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Token: Token
        );

        // Select builds a fresh derived record per row. Only Id, FileName, IsArchived, IsEmail and
        // ParentId are carried over, so any other Attachment member the parser set is left at its
        // default here.
        var result = Rows
            .Select(x => new Employment_Attachment()
            {
                Id = x.Id,

                FileName = x.FileName,

                IsArchived = x.IsArchived,

                IsEmail = x.IsEmail,

                ParentId = x.ParentId,
            });

        return result;
    }

    /// <summary>
    /// Passes Schemas.Employment.EmploymentID as the extra column for the shared parser; this
    /// argument is the only employment-specific part of row parsing.
    /// </summary>
    private static Attachment EmploymentParser(DataReaderParserContext Context)

    {
        return Attachment.Parser(Context, Schemas.Employment.EmploymentID);
    }

    private static IAsyncEnumerable<Attachment> ListInternalAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {

        // Constant query text, joined at compile time from the two schema strings.
        const string SelectCommand = Schemas.Query + Schemas.Legacy_Employment_Attachment.Select;

        var Rows = LegacyParser
            .ListAsync(
                ConnectionString: ConnectionString,
                ConnectionType: ConnectionType,
                Parser: EmploymentParser,
                Query: SelectCommand,
                Token: Token
            );

        return Rows;
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(Employment_Attachment));
        Builder.Append(@" { ");
        // The space before the closing brace is written only when the base PrintMembers reports
        // output.
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    => base.GetHashCode();

    /// <inheritdoc/>
    public virtual bool Equals(Employment_Attachment? other)
        => ReferenceEquals(this, other) || base.Equals(other)
        ;

    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Employment_Attachment(Employment_Attachment original)
        : base(original)
    {
    }

    public Employment_Attachment()
    {
    }
}
