/*
 * Maps rows of the user-category table into records that link a member id to a group id, with an
 * inactive flag and an update date. ListAsync builds the table query and hands each row to Parser.
 * The remaining members spell out record printing, equality and copying so that IsInactive joins
 * the base record's members.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using EntryFieldNames = UniversalMigrator.Extract.BillQuick.Legacy.UserCategoryFieldNames;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record UserCategoryDetail : GroupDetailBase
{
    public required bool IsInactive { get; init; }


    /// <summary>
    /// Parser reads every column by the names in UserCategoryFieldNames.
    /// </summary>
    static UserCategoryDetail Parser(DataReaderParserContext Context)
    {
        var Result = new UserCategoryDetail
        {
            Id = Context.TryParseString(EntryFieldNames.ID, true),
            MemberId = Context.TryParseString(EntryFieldNames.USER_ID, true),
            GroupId = Context.TryParseString(EntryFieldNames.CATEGORY_ID, true),
            IsInactive = Context.IsInactive(EntryFieldNames.IS_INACTIVE),
            Updated_At = Context.Updated_At(EntryFieldNames.LAST_UPDATED),
        };
        return Result;
    }


    public static IAsyncEnumerable<UserCategoryDetail> ListAsync
    (
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default
    )
    {
        // The query takes the whole table, and LegacyParser runs Parser once per row.
        var Query = SQL.From(EntryFieldNames.Table);
        var Result = LegacyParser.ListAsync<UserCategoryDetail>(ConnectionString, ConnectionType, Parser, Query, Token);
        return Result;
    }

    #region Object members

    /// <summary>
    /// Produces text such as "UserCategoryDetail { …, IsInactive = False }", where the base members
    /// come first.
    /// </summary>
    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append(nameof(UserCategoryDetail));
        Result.Append(" { ");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }


    /// <summary>
    /// A comma is added only when the base printed something. The method always returns true
    /// because IsInactive is always written.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(IsInactive));
        builder.Append(" = ");
        builder.Append(IsInactive.ToString());
        return true;
    }


    /// <summary>
    /// The base hash is multiplied by a fixed constant before the flag's hash is added, so equal
    /// records give equal hashes.
    /// </summary>
    public override int GetHashCode() => (base.GetHashCode() * (-1521134295)) + EqualityComparer<bool>.Default.GetHashCode(IsInactive);


    /// <summary>
    /// IsInactive is compared only after base.Equals succeeds, and a reference match returns true
    /// at once.
    /// </summary>
    public virtual bool Equals(UserCategoryDetail? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(IsInactive, other!.IsInactive));
    #endregion

    /// <summary>
    /// This copy constructor serves with-expressions. SetsRequiredMembers allows it to run without
    /// an initializer for the required IsInactive.
    /// </summary>
    [SetsRequiredMembers]
    protected UserCategoryDetail(UserCategoryDetail original) : base(original) => IsInactive = original.IsInactive;

    public UserCategoryDetail() { }
}
