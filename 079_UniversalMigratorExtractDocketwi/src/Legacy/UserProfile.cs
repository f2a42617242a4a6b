/*
 * Represents one row of the legacy "public"."UserProfile" table and streams every row of that
 * table. The select in ListAsync renames legacy columns with aliases so that every column label
 * equals a property name, and Parser reads each property by that label. LegacyParser.ListAsync
 * combines the two and returns the stream. Id holds the User_Id column value rather than a key of
 * its own. ToString, PrintMembers, GetHashCode and the copy constructor list every property by
 * hand, so they must change whenever a property is added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal record UserProfile : LegacyRecord<long>
{
    public required string? Title { get; init; }
    public required string FirstName { get; init; }
    public required string? MiddleName { get; init; }
    public required string LastName { get; init; }
    public required long? AddressId { get; init; }
    public required string? Phone_Main { get; init; }
    public required string? Phone_Cell { get; init; }
    public required string? Phone_Fax { get; init; }
    public required string? Email_Secondary { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    /// <summary>
    /// Passes the three name parts as one collection. MiddleName is nullable, so that collection
    /// may hold a null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([FirstName, MiddleName, LastName]);
    /// <summary>
    /// Each property reads the alias or column name that the select in ListAsync gives it, which is
    /// the property's own name.
    /// </summary>
    private static UserProfile? Parser(DataReaderParserContext Context)
    {
        // FirstName, MiddleName and LastName pass explicit names because their helpers default to
        // "First_Name", "Middle_Name" and "Last_Name", which are not the labels the select
        // returns. Phone_Fax uses a literal instead of nameof, as does its unaliased column in the
        // select, so renaming the property changes neither string.
        return new UserProfile
        {
            Id = Context.TryParseLong($"{nameof(Id)}"),
            Title = Context.Title($"{nameof(Title)}"),
            FirstName = Context.FirstName($"{nameof(FirstName)}"),
            MiddleName = Context.MiddleName($"{nameof(MiddleName)}"),
            LastName = Context.LastName($"{nameof(LastName)}"),
            Email_Secondary = Context.TryParseString($"{nameof(Email_Secondary)}"),
            AddressId = Context.TryParseLong($"{nameof(AddressId)}"),
            Phone_Main = Context.TryParseString($"{nameof(Phone_Main)}"),
            Phone_Cell = Context.TryParseString($"{nameof(Phone_Cell)}"),
            Phone_Fax = Context.TryParseString($"Phone_Fax"),
            Created_At = Context.Created_At($"{nameof(Created_At)}"),
            Updated_At = Context.Updated_At($"{nameof(Updated_At)}"),
        };
    }
    public static IAsyncEnumerable<UserProfile?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Aliases map legacy columns to property names: User_Id becomes Id, Mailing_Address_Id
        // becomes AddressId, Phone_Office_Landline becomes Phone_Main and Phone_Office_Mobile
        // becomes Phone_Cell. The other columns already share a property's name and need no alias.
        var CommandText = $"""
                           select "User_Id" as "{nameof(Id)}", "{nameof(Title)}", "{nameof(FirstName)}", "{nameof(MiddleName)}", "{nameof(LastName)}", "{nameof(Email_Secondary)}", "Mailing_Address_Id" as "{nameof(AddressId)}", "Phone_Office_Landline" as "{nameof(Phone_Main)}", "Phone_Office_Mobile" as "{nameof(Phone_Cell)}", "Phone_Fax", "{nameof(Created_At)}", "{nameof(Updated_At)}"
                           from "public"."{nameof(UserProfile)}"
                           """;
        return LegacyParser.ListAsync<UserProfile>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
    /// <summary>
    /// Gives the form "UserProfile { &lt;base members&gt;, Title = …, … }". The trailing space is
    /// written whenever PrintMembers returns true, which it always does here.
    /// </summary>
    public override string ToString()
    {
        var Builder = new System.Text.StringBuilder();
        _ = Builder.Append($"{nameof(UserProfile)} {{ ");
        if (this.PrintMembers(Builder))
        {
            _ = Builder.Append(' ');
        }
        _ = Builder.Append('}');
        return Builder.ToString();
    }
    /// <summary>
    /// Prints properties in declaration order, so Email_Secondary appears after Phone_Fax even
    /// though Parser sets it earlier. A null string prints as nothing, so a missing title yields
    /// "Title = , FirstName = …".
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(Title)} = ");
        builder.Append((object?)Title);
        builder.Append($", {nameof(FirstName)} = ");
        builder.Append((object?)FirstName);
        builder.Append($", {nameof(MiddleName)} = ");
        builder.Append((object?)MiddleName);
        builder.Append($", {nameof(LastName)} = ");
        builder.Append((object?)LastName);
        builder.Append($", {nameof(AddressId)} = ");
        builder.Append(AddressId.ToString());
        builder.Append($", {nameof(Phone_Main)} = ");
        builder.Append((object?)Phone_Main);
        builder.Append($", {nameof(Phone_Cell)} = ");
        builder.Append((object?)Phone_Cell);
        builder.Append($", {nameof(Phone_Fax)} = ");
        builder.Append((object?)Phone_Fax);
        builder.Append($", {nameof(Email_Secondary)} = ");
        builder.Append((object?)Email_Secondary);
        builder.Append($", {nameof(Created_At)} = ");
        builder.Append(Created_At.ToString());
        builder.Append($", {nameof(Updated_At)} = ");
        builder.Append(Updated_At.ToString());
        return true;
    }
    /// <summary>
    /// Begins with the base record's hash, then for each property multiplies the accumulated value
    /// by -1521134295 and adds that property's hash. The order of the terms is part of the result.
    /// </summary>
    public override int GetHashCode() => ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Title)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(AddressId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Phone_Main)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Phone_Cell)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Phone_Fax)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email_Secondary)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At);
    /// <summary>
    /// Copy constructor used by with-expressions. [SetsRequiredMembers] allows calling it without
    /// setting the required members again, so every property must be copied here or the copy loses
    /// it.
    /// </summary>
    [SetsRequiredMembers]
    protected UserProfile(UserProfile original) : base(original)
    {
        Title = original.Title;
        FirstName = original.FirstName;
        MiddleName = original.MiddleName;
        LastName = original.LastName;
        AddressId = original.AddressId;
        Phone_Main = original.Phone_Main;
        Phone_Cell = original.Phone_Cell;
        Phone_Fax = original.Phone_Fax;
        Email_Secondary = original.Email_Secondary;
        Created_At = original.Created_At;
        Updated_At = original.Updated_At;
    }
}
