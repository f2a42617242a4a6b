namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// <see cref="SecurityEndpoint.AddAsync"/> under the argument names that the document file
/// permission agent gives (libId, workspace).
/// </summary>
public static class IManageWorkSecurityEndpointExtensions
{
    public static Task<SecurityJson> AddAsync(this SecurityEndpoint This, long CustomerId, string libId, string workspace
                                            , WsType Type, SecurityCommand Command, CancellationToken Token = default)
        => This.AddAsync(CustomerId, libId, workspace, Type, Command, Token);
}
