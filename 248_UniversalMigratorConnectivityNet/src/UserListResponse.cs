/*
 * Models the reply to a repository user listing: members split into internal and external lists,
 * membership limits, and guid and name pairs for several permissions. The record's debugger
 * display and generated ToString are customized through GetDebuggerDisplayBuilder and
 * PrintMembers, and an extension flattens both member lists into one.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record UserListResponse : DisplayRecord
{
    public string Permissions { get; init; } = string.Empty;
    /// <summary>
    /// Both member lists start as empty lists rather than null, so counting them in the debugger
    /// display works on a default instance.
    /// </summary>
    public ImmutableList<UserJson> InternalMembers { get; init; } = ImmutableList.Create<UserJson>();
    public ImmutableList<UserJson> ExternalMembers { get; init; } = ImmutableList.Create<UserJson>();
    public long MaxExternalMembers { get; init; }
    public long MaxInternalMembers { get; init; }
    public string? AllowedToManageDevicesGuid { get; init; }
    public string? AllowedToManageDevicesName { get; init; }
    public string? AllowedToCreateCabinetesGuid { get; init; }
    public string? AllowedToCreateCabinetesName { get; init; }
    public string? AllowedToUploadLookUpTablesGuid { get; init; }
    public string? AllowedToUploadLookUpTablesName { get; init; }
    public bool IsConsolidatedMembershipCount { get; init; }

    /// <summary>
    /// The count shown covers both lists together, so 3 internal and 2 external members display as
    /// 5.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data
        .AddCount(InternalMembers.Count + ExternalMembers.Count);

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The record's ToString calls this; a separator is added only when the base wrote members,
        // and returning true tells the caller members were written. Lists are appended through
        // their own ToString, not element by element.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Permissions: ");
        builder.Append(Permissions);
        builder.Append(", InternalMembers: ");
        builder.Append(InternalMembers);
        builder.Append(", ExternalMembers: ");
        builder.Append(ExternalMembers);
        builder.Append(", MaxExternalMembers: ");
        builder.Append(MaxExternalMembers.ToString());
        builder.Append(", MaxInternalMembers: ");
        builder.Append(MaxInternalMembers.ToString());
        builder.Append(", AllowedToManageDevicesGuid: ");
        builder.Append(AllowedToManageDevicesGuid);
        builder.Append(", AllowedToManageDevicesName: ");
        builder.Append(AllowedToManageDevicesName);
        builder.Append(", AllowedToCreateCabinetesGuid: ");
        builder.Append(AllowedToCreateCabinetesGuid);
        builder.Append(", AllowedToCreateCabinetesName: ");
        builder.Append(AllowedToCreateCabinetesName);
        builder.Append(", AllowedToUploadLookUpTablesGuid: ");
        builder.Append(AllowedToUploadLookUpTablesGuid);
        builder.Append(", AllowedToUploadLookUpTablesName: ");
        builder.Append(AllowedToUploadLookUpTablesName);
        builder.Append(", IsConsolidatedMembershipCount: ");
        builder.Append(IsConsolidatedMembershipCount.ToString());

        return true;
    }
}

public static class UserListResponseExtensions
{
    /// <summary>
    /// External members come first, then internal; a null response gives null for both entries,
    /// which are filtered out, yielding an empty list. With 2 external and 3 internal members the
    /// result holds 5, externals first.
    /// </summary>
    public static ImmutableList<UserJson> Members(this UserListResponse This) =>
        new[] { This?.ExternalMembers, This?.InternalMembers }
        .WhereIsNotNull()
        .SelectMany(x => x, (x, y) => y)
        .ToImmutableList();
}
