/*
 * Reads rows from the numbered custom tables into immutable records, with one record type for each
 * count of parent keys. Each ListAsync asks CustomTables.GetQuery for the SQL of the requested
 * table. It then passes that SQL, together with its own private row Parser, to
 * LegacyParser.ListAsync. CustomTableBase holds the columns shared by every custom table row;
 * CustomTable2 adds one parent key and CustomTable3 adds two. ToString, PrintMembers, GetHashCode,
 * Equals and the copy constructors each chain to the base type, so every level handles only the
 * fields it declares.
 */
namespace UniversalMigrator.Extract.IManage.Legacy;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Row with no parent key. It declares no fields of its own, so its printing, hashing and equality
/// come wholly from CustomTableBase and LegacyRecord.
/// </summary>
internal record CustomTable1 : CustomTableBase
{
    /// <summary>
    /// Returning this exact type keeps the runtime type part of record equality. A CustomTable1
    /// therefore never equals a CustomTable2 or CustomTable3 that shares the same base fields.
    /// </summary>
    protected override Type EqualityContract => typeof(CustomTable1);

    /// <summary>
    /// ID is read twice, for Id and for ReferenceCode, with different second arguments. BIN01 is
    /// read by TryParseBoolYN into IsEnabled, and SUBJECT becomes Subject.
    /// </summary>
    private static new CustomTable1 Parser(DataReaderParserContext Context)
    {
        return new CustomTable1
        {
            Id = Context.TryParseString("ID", false),
            IsEnabled = Context.TryParseBoolYN("BIN01"),
            ReferenceCode = Context.TryParseString("ID", true),
            Subject = Context.TryParseString("SUBJECT", true),
        };
    }

    /// <summary>
    /// GetQuery runs as soon as this method is called, not when the sequence is enumerated. A
    /// TableId whose kind is not one of the picklist kinds therefore throws
    /// InvalidOperationException from this call.
    /// </summary>
    public static new IAsyncEnumerable<CustomTable1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, int TableId, CancellationToken Token = default)
    {
        var Query = CustomTables.GetQuery(TableId);

        return LegacyParser.ListAsync<CustomTable1>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Builds text such as "CustomTable1 { Id = ..., IsEnabled = True, ... }". The space before
        // the closing brace is written only when PrintMembers reports that it wrote something.
        var Builder = new StringBuilder();

        Builder.Append(nameof(CustomTable1));
        Builder.Append(" { ");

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
    {
        return base.GetHashCode();
    }

    /// <inheritdoc/>
    public virtual bool Equals(CustomTable1? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other));
    }

    /// <summary>
    /// Used by with-expressions to clone an instance. SetsRequiredMembers lets the copy count as
    /// fully initialized, because the base copy constructor assigns every required property.
    /// </summary>
    [SetsRequiredMembers]
    protected CustomTable1(CustomTable1 original) : base(original)
    {
    }

    public CustomTable1()
    {
    }
}

internal record CustomTable2 : CustomTableBase
{
    protected override Type EqualityContract => typeof(CustomTable2);

    public required string Parent1Id { get; init; }

    /// <summary>
    /// Keeps the base display, which already carries Subject, and adds Parent1Id under the prefix
    /// section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder).Prefix.AddExpression(Parent1Id, "Parent1Id"));
    }

    /// <summary>
    /// CUSTOM1_ID becomes Parent1Id. The remaining columns are read exactly as in CustomTable1.
    /// </summary>
    private static new CustomTable2 Parser(DataReaderParserContext Context)
    {
        return new CustomTable2
        {
            Id = Context.TryParseString("ID", false),
            IsEnabled = Context.TryParseBoolYN("BIN01"),
            ReferenceCode = Context.TryParseString("ID", true),
            Subject = Context.TryParseString("SUBJECT", true),
            Parent1Id = Context.TryParseString("CUSTOM1_ID", false),
        };
    }

    public static new IAsyncEnumerable<CustomTable2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, int TableId, CancellationToken Token = default)
    {
        var Query = CustomTables.GetQuery(TableId);

        return LegacyParser.ListAsync<CustomTable2>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(CustomTable2));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // CustomTableBase.PrintMembers always returns true, so the ", " separator is always
        // written before Parent1Id. Returning true keeps the same contract for any type that
        // derives from this one.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("Parent1Id = ");
        builder.Append(Parent1Id);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds Parent1Id into the base hash with the same multiply-and-add step the base uses.
        // Any two records that Equals accepts therefore produce the same hash.
        return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Parent1Id);
    }

    /// <inheritdoc/>
    public virtual bool Equals(CustomTable2? other)
    {
        // Returns true at once for the same instance. Otherwise base equality must hold first, and
        // only then is Parent1Id compared with ordinal, case-sensitive string equality.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Parent1Id, other.Parent1Id));
    }

    [SetsRequiredMembers]
    protected CustomTable2(CustomTable2 original) : base(original)
    {
        Parent1Id = original.Parent1Id;
    }

    public CustomTable2()
    {
    }
}

internal record CustomTable3 : CustomTableBase
{
    protected override Type EqualityContract => typeof(CustomTable3);

    public required string Parent1Id { get; init; }

    public required string Parent2Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder).Prefix.AddExpression(Parent1Id, "Parent1Id").Prefix.AddExpression(Parent2Id, "Parent2Id"));
    }

    /// <summary>
    /// Parent1Id is read from CUSTOM2_ID and Parent2Id from CUSTOM1_ID, the reverse of the column
    /// numbering. Code that links these values to other tables has to follow this mapping.
    /// </summary>
    private static new CustomTable3 Parser(DataReaderParserContext Context)
    {
        return new CustomTable3
        {
            Id = Context.TryParseString("ID", false),
            IsEnabled = Context.TryParseBoolYN("BIN01"),
            ReferenceCode = Context.TryParseString("ID", true),
            Subject = Context.TryParseString("SUBJECT", true),
            Parent1Id = Context.TryParseString("CUSTOM2_ID", false),
            Parent2Id = Context.TryParseString("CUSTOM1_ID", false),
        };
    }

    public static new IAsyncEnumerable<CustomTable3> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, int TableId, CancellationToken Token = default)
    {
        var Query = CustomTables.GetQuery(TableId);

        return LegacyParser.ListAsync<CustomTable3>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(CustomTable3));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("Parent1Id = ");
        builder.Append(Parent1Id);
        builder.Append(", Parent2Id = ");
        builder.Append(Parent2Id);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Each field repeats the multiply-and-add step, so the result depends on field order as
        // well as on values. Swapping the values of Parent1Id and Parent2Id will generally change
        // the hash.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Parent1Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Parent2Id);
    }

    /// <inheritdoc/>
    public virtual bool Equals(CustomTable3? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Parent1Id, other.Parent1Id) && EqualityComparer<string>.Default.Equals(Parent2Id, other.Parent2Id));
    }

    [SetsRequiredMembers]
    protected CustomTable3(CustomTable3 original) : base(original)
    {
        Parent1Id = original.Parent1Id;
        Parent2Id = original.Parent2Id;
    }

    public CustomTable3()
    {
    }
}

/// <summary>
/// Abstract base keyed by a string Id. It holds the enabled flag, the reference code and the
/// subject that every custom table row carries.
/// </summary>
internal abstract record CustomTableBase : LegacyRecord<string>
{
    protected override Type EqualityContract => typeof(CustomTableBase);

    /// <summary>Gets whether the category is active.</summary>
    /// <remarks>Data type: Boolean[1]</remarks>
    public required bool IsEnabled { get; init; }

    /// <summary>Gets the reference code.</summary>
    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string ReferenceCode { get; init; }

    /// <summary>Gets the name.</summary>
    /// <remarks>Data type: <c>String</c>[255]</remarks>
    public required string Subject { get; init; }

    /// <summary>
    /// Adds Subject to the data section of the display built by LegacyRecord.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return (base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject));
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(CustomTableBase));
        Builder.Append(" { ");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Writes IsEnabled, ReferenceCode and Subject after whatever LegacyRecord prints. It
        // always returns true, which is what lets the derived PrintMembers methods add their comma
        // without checking.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("IsEnabled = ");
        // bool.ToString gives "True" or "False", so the flag prints in that form.
        builder.Append(IsEnabled.ToString());
        builder.Append(", ReferenceCode = ");
        builder.Append(ReferenceCode);
        builder.Append(", Subject = ");
        builder.Append(Subject);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Combines the base hash with IsEnabled, ReferenceCode and Subject, in that order. These
        // are the same fields that Equals compares.
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsEnabled)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject);
    }

    /// <inheritdoc/>
    public virtual bool Equals(CustomTableBase? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(IsEnabled, other.IsEnabled) && EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string>.Default.Equals(Subject, other.Subject));
    }

    /// <summary>
    /// Copies the three required base fields so that a with-expression on any derived type keeps
    /// them.
    /// </summary>
    [SetsRequiredMembers]
    protected CustomTableBase(CustomTableBase original) : base(original)
    {
        IsEnabled = original.IsEnabled;
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
    }

    protected CustomTableBase()
    {
    }
}

internal static class CustomTables
{
    /// <summary>
    /// Maps a table number to its SELECT text. The three picklist kinds share one query shape, so a
    /// TableId of 2 gives "SELECT * FROM CUSTOM2". Any other kind returned by CustomColumns.GetKind
    /// throws. Because TableId is an int, the interpolated table name can contain only digits and
    /// an optional minus sign.
    /// </summary>
    public static string GetQuery(int TableId)
    {
        // This value is either overwritten by the switch or the method throws, so an empty query
        // is never returned.
        var Builder = "";
       var Kind = CustomColumns.GetKind(TableId);

        switch (Kind)
        {
            case CustomColumnKind.Picklist1:
            case CustomColumnKind.Picklist2:
            case CustomColumnKind.Picklist3:
                Builder = $"SELECT * FROM CUSTOM{TableId}";
                break;
            default: throw new InvalidOperationException("The kind of custom table to list was not recognized.");
        };

        return Builder;
    }
}
