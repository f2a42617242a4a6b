/*
 * Reads contact rows over a database connection into immutable Contact records and formats them as
 * text. ListAsync hands the static Parser and a query string to LegacyParser.ListAsync, which
 * returns the async sequence. Parser turns one DataReaderParserContext into one record. ToString
 * and PrintMembers write every property into a single StringBuilder, and GetDebuggerDisplayBuilder
 * adds the name parts to the base display.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// The key is the double Id inherited from LegacyRecord. ContactLink also stores Contact1Id and
/// Contact2Id as double, so contacts and links share one key type.
/// </summary>
internal record Contact : LegacyRecord<double>
{
    public required string GuidId { get; init; }
    public required string Title { get; init; }
    public required string Employer { get; init; }
    public required string First_Name { get; init; }
    public required string Middle_Name { get; init; }
    public required string Last_Name { get; init; }
    public required string Note1 { get; init; }
    public required string Note2 { get; init; }
    /// <summary>
    /// Holds twelve entries, one per custom number slot, matching CustomFieldCounts.CustomLongs.
    /// Parser fills the slots in a fixed order.
    /// </summary>
    public required ImmutableArray<long?> CustomLongs { get; init; }
    public required ImmutableArray<string> CustomStrings { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string Created_By_Id { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string Updated_By_Id { get; init; }

    /// <summary>
    /// Builds the whole record in one object initializer, so every required member must be set
    /// there or the code will not compile. The Id is parsed as long and implicitly widened to
    /// double to fit the key type. Each of the twelve custom numbers passes through DefaultIsNull
    /// before it goes into the nullable array.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(a.w.jp()),
            GuidId = Context.GuidId(a.w.jq()),
            Title = Context.TryParseString(a.w.jr()),
            Employer = Context.TryParseString(a.w.js()),
            First_Name = Context.TryParseString(a.w.jt()),
            Middle_Name = Context.TryParseString(a.w.ju()),
            Last_Name = Context.TryParseString(a.w.jv()),
            Note1 = Context.TryParseString(a.w.jw()),
            Note2 = Context.TryParseString(a.w.jx()),
            CustomLongs = [Context.TryParseLong(a.w.jy()).DefaultIsNull(), Context.TryParseLong(a.w.jz()).DefaultIsNull(), Context.TryParseLong(a.w.ka()).DefaultIsNull(), Context.TryParseLong(a.w.kb()).DefaultIsNull(), Context.TryParseLong(a.w.kc()).DefaultIsNull(), Context.TryParseLong(a.w.kd()).DefaultIsNull(), Context.TryParseLong(a.w.ke()).DefaultIsNull(), Context.TryParseLong(a.w.kf()).DefaultIsNull(), Context.TryParseLong(a.w.kg()).DefaultIsNull(), Context.TryParseLong(a.w.kh()).DefaultIsNull(), Context.TryParseLong(a.w.ki()).DefaultIsNull(), Context.TryParseLong(a.w.kj()).DefaultIsNull()],
            CustomStrings = [Context.TryParseString(a.w.kk()), Context.TryParseString(a.w.kl()), Context.TryParseString(a.w.km()), Context.TryParseString(a.w.kn()), Context.TryParseString(a.w.ko()), Context.TryParseString(a.w.kp()), Context.TryParseString(a.w.kq()), Context.TryParseString(a.w.kr()), Context.TryParseString(a.w.ks()), Context.TryParseString(a.w.kt()), Context.TryParseString(a.w.ku()), Context.TryParseString(a.w.kv())],
            Created_At = Context.ContactEaseParseDateTime(a.w.kw()),
            Created_By_Id = Context.TryParseString(a.w.kx()),
            Updated_At = Context.ContactEaseParseDateTime(a.w.kw()),
            Updated_By_Id = Context.TryParseString(a.w.ky()),
        };

    /// <summary>
    /// Only picks the query and delegates. Opening the connection, reading rows and honouring Token
    /// are left to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectSql = a.w.kz();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectSql, Token);
    }

    /// <summary>
    /// The space before the closing brace is added only when PrintMembers reports that it wrote
    /// something, and this override always returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(a.w.la());
        builder.Append(a.w.iw());
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members are written first, and a separator follows only if the base printed any. Each
    /// label precedes its value, and a null nullable date prints as an empty string.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(a.w.ix());

        builder.Append(a.w.lb());
        builder.Append(GuidId);
        builder.Append(a.w.lc());
        builder.Append(Title);
        builder.Append(a.w.ld());
        builder.Append(Employer);
        builder.Append(a.w.le());
        builder.Append(First_Name);
        builder.Append(a.w.lf());
        builder.Append(Middle_Name);
        builder.Append(a.w.lg());
        builder.Append(Last_Name);
        builder.Append(a.w.lh());
        builder.Append(Note1);
        builder.Append(a.w.li());
        builder.Append(Note2);
        builder.Append(a.w.lj());
        builder.Append(CustomLongs.ToString());
        builder.Append(a.w.lk());
        builder.Append(CustomStrings.ToString());
        builder.Append(a.w.ll());
        builder.Append(Created_At.ToString());
        builder.Append(a.w.lm());
        builder.Append(Created_By_Id);
        builder.Append(a.w.ln());
        builder.Append(Updated_At.ToString());
        builder.Append(a.w.lo());
        builder.Append(Updated_By_Id);
        return true;
    }

    /// <summary>
    /// Appends first, middle and last name, in that order, after whatever the base display already
    /// holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ First_Name, Middle_Name, Last_Name ]);
}
