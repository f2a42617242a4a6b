/*
 * Represents one row of the legacy "public"."User" table as an immutable record and streams every
 * row of that table. ListAsync builds a select whose quoted column names come from the property
 * names. It passes that select and Parser to LegacyParser.ListAsync and returns the resulting
 * stream of User? values. Parser reads each column back by the same names, so the query and the
 * parser agree as long as both keep using nameof. ToString, PrintMembers, GetHashCode and the copy
 * constructor each list every property by hand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal record User : LegacyRecord<long>
{
    public required long? OfficeId { get; init; }
    public required string Email { get; init; }
    public required string TimeZone { get; init; }
    public required string Status { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    public required DateTimeOffset? Deleted_At { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Email)
            .Status.Add(Status);
    /// <summary>
    /// Id is read through the Id helper with that helper's default column name. Every other
    /// property passes its own name, matching the unaliased columns of the select.
    /// </summary>
    private static User? Parser(DataReaderParserContext Context)
    {
        return new User
        {
            Id = Context.Id(),
            OfficeId = Context.TryParseLong($"{nameof(OfficeId)}").DefaultIsNull(),
            Email = Context.Email($"{nameof(Email)}"),
            TimeZone = Context.TryParseString($"{nameof(TimeZone)}")!,
            Status = Context.TryParseString($"{nameof(Status)}")!,
            Created_At = Context.Created_At($"{nameof(Created_At)}"),
            Updated_At = Context.Updated_At($"{nameof(Updated_At)}"),
            Deleted_At = Context.Deleted_At($"{nameof(Deleted_At)}"),
        };
    }
    public static IAsyncEnumerable<User?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The identifiers are double-quoted, so the database matches them with their exact case,
        // and renaming a property changes the column that is selected.
        var CommandText = $"""
                           select "{nameof(Id)}", "{nameof(OfficeId)}", "{nameof(Email)}", "{nameof(TimeZone)}", "{nameof(Status)}", "{nameof(Created_At)}", "{nameof(Updated_At)}", "{nameof(Deleted_At)}"
                           from "public"."{nameof(User)}"
                           """;
        return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
    /// <summary>
    /// Produces "User { &lt;base members&gt;, OfficeId = …, … }". PrintMembers here always returns
    /// true, so the space before the closing brace is always written.
    /// </summary>
    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        _ = Builder.Append($"{nameof(User)} {{ ");
        if (this.PrintMembers(Builder))
        {
            _ = Builder.Append(' ');
        }
        _ = Builder.Append('}');
        return Builder.ToString();
    }
    /// <summary>
    /// Writes the base members first and adds ", " only when the base reports that it wrote
    /// something. A nullable with no value prints as empty text, so a missing OfficeId yields
    /// "OfficeId = , Email = …".
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(OfficeId)} = ");
        builder.Append(OfficeId.ToString());
        builder.Append($", {nameof(Email)} = ");
        builder.Append((object?)Email);
        builder.Append($", {nameof(TimeZone)} = ");
        builder.Append((object?)TimeZone);
        builder.Append($", {nameof(Status)} = ");
        builder.Append((object?)Status);
        builder.Append($", {nameof(Created_At)} = ");
        builder.Append(Created_At.ToString());
        builder.Append($", {nameof(Updated_At)} = ");
        builder.Append(Updated_At.ToString());
        builder.Append($", {nameof(Deleted_At)} = ");
        builder.Append(Deleted_At.ToString());
        return true;
    }
    /// <summary>
    /// Starts from the base hash and, for each property in declaration order, multiplies the
    /// running value by -1521134295 and adds that property's hash. Reordering the terms changes
    /// every hash.
    /// </summary>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(OfficeId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(TimeZone)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Status)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Deleted_At);
    /// <summary>
    /// with-expressions use this constructor to copy an instance. [SetsRequiredMembers] lets it run
    /// without an object initializer, so any property not copied here comes back as its default in
    /// the copy.
    /// </summary>
    [SetsRequiredMembers]
    protected User(User original) : base(original)
    {
        OfficeId = original.OfficeId;
        Email = original.Email;
        TimeZone = original.TimeZone;
        Status = original.Status;
        Created_At = original.Created_At;
        Updated_At = original.Updated_At;
        Deleted_At = original.Deleted_At;
    }
}
