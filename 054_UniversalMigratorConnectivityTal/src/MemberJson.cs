/*
 * Holds one member's data as an immutable record: the wrapped user, the member id, the access
 * level, flags for new projects and the org inbox, and a list of role ids. Each value is backed by
 * a readonly field and can be set only through its init accessor, when the record is created.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public record MemberJson : JsonBase
{
    private readonly UserJson user;
    private readonly long memberId;
    private readonly long accessLevel;
    private readonly bool autoAddToNewProject;
    private readonly bool autoFollowNewProject;
    private readonly bool accessOrgInbox;
    private readonly long autoAccessLevelOnNewProject;
    private readonly ImmutableList<long> autoRoleIds;
    public UserJson User
    {
        get => user;
        init => user = value;
    }
    public long MemberId
    {
        get => memberId;
        init => memberId = value;
    }

    public long AccessLevel
    {
        get => accessLevel;
        init => accessLevel = value;
    }

    public bool AutoAddToNewProject
    {
        get => autoAddToNewProject;
        init => autoAddToNewProject = value;
    }

    public bool AutoFollowNewProject
    {
        get => autoFollowNewProject;
        init => autoFollowNewProject = value;
    }

    public bool AccessOrgInbox
    {
        get => accessOrgInbox;
        init => accessOrgInbox = value;
    }

    public long AutoAccessLevelOnNewProject
    {
        get => autoAccessLevelOnNewProject;
        init => autoAccessLevelOnNewProject = value;
    }

    public ImmutableList<long> AutoRoleIds
    {
        get => autoRoleIds;
        init => autoRoleIds = value;
    }

    /// <summary>
    /// The debugger display shows only the wrapped user, because the builder is handed straight to
    /// User. Member fields such as MemberId do not appear in it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => User.GetDebuggerDisplayBuilder(Builder);

	public MemberJson()
	{
        // These defaults give a record built without initializers an empty user and an empty role
        // list. User is therefore non-null for the display call above unless an initializer sets
        // it to null.
        user = new UserJson();
        autoRoleIds = ImmutableList.Create<long>();
	}
}
