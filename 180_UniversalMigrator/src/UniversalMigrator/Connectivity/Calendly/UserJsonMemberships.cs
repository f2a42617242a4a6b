/*
 * Two membership records: UserJsonMember describes a group membership with optional numeric ids,
 * and UserJsonOrganizationMembership describes an organization membership keyed by a long id.
 */
namespace UniversalMigrator.Connectivity.Calendly;


public record UserJsonMember() : DisplayRecord
{
    public string Group_Name { get; init; }

    public string Group_Uuid { get; init; }

    public string Role { get; init; }

    public long? Group_Id { get; init; }

    public long? Relationship_Id { get; init; }

    /// <summary>
    /// Adds nothing, so only the base display is shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}

public record UserJsonOrganizationMembership() : JsonBase<long>
{
    public long? User_Id { get; init; }

    public bool Is_Admin_Or_Owner { get; init; }

    public string Role { get; init; }

    public string Brief_Created_At { get; init; }

    /// <summary>
    /// Role goes into the type part of the display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Role);
}
