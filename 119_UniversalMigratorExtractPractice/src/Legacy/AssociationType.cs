/*
 * Describes one association-type row from the legacy database, along with the code that loads,
 * prints and compares it. ListAsync hands LegacyParser a connection string, a connection type, a
 * SQL text and the private Parser delegate. Parser builds a record from a DataReaderParserContext,
 * filling the five own properties and the inherited audit fields (Id, UniqueId, created and
 * updated times, user names). ToString, PrintMembers, GetHashCode and Equals all cover the same
 * five own properties, so a new property has to be added to each of them and to Parser together.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record AssociationType : AuditRecord<long>
{
    public required string ForwardName { get; init; }
    public required string ReverseName { get; init; }
    public required string Category { get; init; }
    public required string Description { get; init; }
    public required bool IsInternal { get; init; }


    /// <summary>
    /// Extends the base debugger display by adding ForwardName to its Data part; ReverseName,
    /// Category, Description and IsInternal are not shown there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ForwardName);
    }

    /// <summary>
    /// Every required property must be set in this initializer or it will not compile; text columns
    /// go through TryParseString with true, the flag through TryParseBool, and the audit fields
    /// through their own Context helpers.
    /// </summary>
    private static AssociationType Parser(DataReaderParserContext Context)
    {
        return new AssociationType()
        {
            Id = Context.TryParseLong(a.ce.ahw()),
            ForwardName = Context.TryParseString(a.ce.ahx(), true),
            ReverseName = Context.TryParseString(a.ce.ahy(), true),
            Category = Context.TryParseString(a.ce.ahz(), true),
            Description = Context.TryParseString(a.ce.aia(), true),
            IsInternal = Context.TryParseBool(a.ce.aib()),
            UniqueId = Context.UniqueId(a.ce.agn()),
            Created_At = Context.CreatedOn(a.ce.ago()),
            Updated_At = Context.LastUpdatedOn(a.ce.agp()),
            Created_By_UserName = Context.CreatedBy(a.ce.agq()),
            Updated_By_UserName = Context.LastUpdatedBy(a.ce.agr()),
        };
    }

    public static IAsyncEnumerable<AssociationType> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Parser's column keys have to line up with the columns this query returns.
        var SQL = a.ce.aic();

        return LegacyParser.ListAsync<AssociationType>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);

    }

    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.ce.aid());
        Builder.Append(a.ce.aej());
        // PrintMembers here returns true on every path, so a space always comes before the closing
        // brace.
        if (this.PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The separator is written only when the base printed something, so the first own field is
        // never preceded by a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(a.ce.aek());
        }

        builder.Append(a.ce.aie());
        builder.Append(ForwardName);
        builder.Append(a.ce.aif());
        builder.Append(ReverseName);
        builder.Append(a.ce.aig());
        builder.Append(Category);
        builder.Append(a.ce.ahb());
        builder.Append(Description);
        builder.Append(a.ce.aih());
        builder.Append(IsInternal);
        return true;
    }

    /// <summary>
    /// Each step multiplies the running hash by the same constant and adds the next field's hash,
    /// so field order changes the result; the fields are the same ones Equals compares, so equal
    /// records hash alike.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ForwardName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReverseName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Category)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsInternal);
    public virtual bool Equals(AssociationType? other)
    {
        // base.Equals is checked first, and the field comparisons run only once it returns true;
        // the string fields compare by value with ==.
        return base.Equals(other) && ForwardName == other.ForwardName && ReverseName == other.ReverseName && Category == other.Category && Description == other.Description && IsInternal == other.IsInternal;
    }
}
