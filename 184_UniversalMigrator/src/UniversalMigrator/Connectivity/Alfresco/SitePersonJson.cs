/*
 * Site membership record holding the site Id and the member's role. ListSitePersonMembersEndpoint
 * sets SiteId, and the debugger display appends Role.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record SitePersonJson:JsonBase
{
    public string SiteId { get; init; }

     public string Role { get; init; }

     public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.Add(this.Role);

}
