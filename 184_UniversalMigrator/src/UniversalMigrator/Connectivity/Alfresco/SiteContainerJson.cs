/*
 * Site container record pairing a site Id with a folder Id. ListSiteContainersEndpoint sets
 * SiteId, and the debugger display appends FolderId.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record SiteContainerJson:JsonBase
{
    public string SiteId { get; init; }

     public string FolderId { get; init; }

     public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.Add(this.FolderId);
}
