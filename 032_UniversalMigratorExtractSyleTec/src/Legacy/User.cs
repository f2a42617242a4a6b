/*
 * Streams user rows from mat_user as User records. Each record holds a category id, optional
 * department and office ids, name parts, three phone numbers, an email address and a user name.
 * ListAsync selects thirteen columns and hands them with Parser to LegacyParser.ListAsync, which
 * builds one record per row. The debugger display joins the name parts and appends the email. The
 * overridden PrintMembers gives ToString a listing of every property after the base members.
 */
using UniversalMigrator.Storage.Legacy;
#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record User: LegacyRecord<Int64>
{
    public required Int64 UserCategoryId
    {
        get;
        init;
    }

    /// <summary>
    /// May be null, unlike UserCategoryId, so a user need not belong to a department.
    /// </summary>
    public required Nullable<Int64> DepartmentId
    {
        get;
        init;
    }

    /// <summary>
    /// May be null, so a user need not have an office.
    /// </summary>
    public required Nullable<Int64> OfficeId
    {
        get;
        init;
    }

    public required String Title
    {
        get;
        init;
    }

    public required String First_Name
    {
        get;
        init;
    }

    public required String Middle_Name
    {
        get;
        init;
    }

    public required String Last_Name
    {
        get;
        init;
    }

    public required String Phone_Work
    {
        get;
        init;
    }

    public required String Phone_Home
    {
        get;
        init;
    }

    public required String Phone_Cell
    {
        get;
        init;
    }

    public required String Email
    {
        get;
        init;
    }

    public required String UserName
    {
        get;
        init;
    }

    /// <summary>
    /// Passes the first, middle and last names together as one data item and puts Email after them
    /// as a postfix.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([this.First_Name, this.Middle_Name, this.Last_Name])
            .Postfix.Add(this.Email);
    }

    #region Deserialization

    /// <summary>
    /// The Id comes from TryParseLong rather than Context.Id. Every text column uses TryParseString
    /// with the same true argument. The FirstName, MiddleName, LastName, PhoneWork, PhoneHome and
    /// PhoneCell columns fill the underscored properties.
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
    {
        return new User
        {
            Id = Context.TryParseLong(ColumnDefinitions.Id),
            UserCategoryId = Context.TryParseLong(ColumnDefinitions.UserCategoryId),
            DepartmentId = Context.TryParseLong(ColumnDefinitions.DepartmentId),
            OfficeId = Context.TryParseLong(ColumnDefinitions.OfficeId),
            Title = Context.TryParseString(ColumnDefinitions.Title, true),
            First_Name = Context.TryParseString(ColumnDefinitions.FirstName, true),
            Middle_Name = Context.TryParseString(ColumnDefinitions.MiddleName, true),
            Last_Name = Context.TryParseString(ColumnDefinitions.LastName, true),
            Phone_Work = Context.TryParseString(ColumnDefinitions.PhoneWork, true),
            Phone_Home = Context.TryParseString(ColumnDefinitions.PhoneHome, true),
            Phone_Cell = Context.TryParseString(ColumnDefinitions.PhoneCell, true),
            Email = Context.TryParseString(ColumnDefinitions.Email, true),
            UserName = Context.TryParseString(ColumnDefinitions.UserName, true)
        };
    }

    public new static IAsyncEnumerable<User> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The select list covers exactly the thirteen columns Parser reads, in the same order.
        var Sql = $"""

                                          Select  {ColumnDefinitions.Id},
                                                  {ColumnDefinitions.UserCategoryId},
                                                  {ColumnDefinitions.DepartmentId},
                                                  {ColumnDefinitions.OfficeId},
                                                  {ColumnDefinitions.Title},
                                                  {ColumnDefinitions.FirstName},
                                                  {ColumnDefinitions.MiddleName},
                                                  {ColumnDefinitions.LastName},
                                                  {ColumnDefinitions.PhoneWork},
                                                  {ColumnDefinitions.PhoneHome},
                                                  {ColumnDefinitions.PhoneCell},
                                                  {ColumnDefinitions.Email},
                                                  {ColumnDefinitions.UserName}
                                          From mat_user
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    #endregion

    public override String ToString()
    {
        var builder = new StringBuilder();
        builder.Append($"{nameof(User)} ");
        builder.Append("{ ");
        // Since the overridden PrintMembers always returns true, the output always ends with " }".
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the base members, then a comma only if the base wrote any, then each own property in
    /// declaration order. A null DepartmentId or OfficeId is passed to StringBuilder.Append as an
    /// object. That writes nothing, so a user without an office prints "OfficeId = , Title = ...".
    /// </summary>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(UserCategoryId)} = ");
        builder.Append(this.UserCategoryId);
        builder.Append(", ");
        builder.Append($"{nameof(DepartmentId)} = ");
        builder.Append(this.DepartmentId);
        builder.Append(", ");
        builder.Append($"{nameof(OfficeId)} = ");
        builder.Append(this.OfficeId);
        builder.Append(", ");
        builder.Append($"{nameof(Title)} = ");
        builder.Append(this.Title);
        builder.Append(", ");
        builder.Append($"{nameof(First_Name)} = ");
        builder.Append(this.First_Name);
        builder.Append(", ");
        builder.Append($"{nameof(Middle_Name)} = ");
        builder.Append(this.Middle_Name);
        builder.Append(", ");
        builder.Append($"{nameof(Last_Name)} = ");
        builder.Append(this.Last_Name);
        builder.Append(", ");
        builder.Append($"{nameof(Phone_Work)} = ");
        builder.Append(this.Phone_Work);
        builder.Append(", ");
        builder.Append($"{nameof(Phone_Home)} = ");
        builder.Append(this.Phone_Home);
        builder.Append(", ");
        builder.Append($"{nameof(Phone_Cell)} = ");
        builder.Append(this.Phone_Cell);
        builder.Append(", ");
        builder.Append($"{nameof(Email)} = ");
        builder.Append(this.Email);
        builder.Append(", ");
        builder.Append($"{nameof(UserName)} = ");
        builder.Append(this.UserName);
        // Always true because at least the own members were written.
        return true;
    }
}
