/*
 * Yields each group membership found in the group container held by a shared response cache; a
 * missing container or list yields nothing.
 */
namespace UniversalMigrator.Extract.LexWorkplace;

public class GroupMembershipQuery : AsyncQuery<GroupMembershipJson>
{
    public required GroupResponseCache Cache
    {
        protected get;

        init;
    }

    async protected override IAsyncEnumerable<GroupMembershipJson> GetValuesAsync(CancellationToken Token)
    {
        // With no cached container, the null-conditional makes the whole expression null before
        // EmptyIfNull sees it.
        foreach (GroupMembershipJson GroupMembership in (this.Cache.Value?.GroupMembership).EmptyIfNull())
        {
            yield return GroupMembership;
        }
    }
}
