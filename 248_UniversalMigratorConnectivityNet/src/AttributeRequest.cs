namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Carries only the repository id inherited from the base request.
/// </summary>
public record AttributeDefinitionListRequest
    : RepositoryIdRequest {
    
}

/// <summary>
/// Adds one option to the attribute identified by AttributeId within the repository from the base
/// request.
/// </summary>
public record AttributeOptionAddRequest
    : RepositoryIdRequest {
    
    /// <summary>ID of the attribute to update.</summary>
    public required Int64 AttributeId { get; init; }

    /// <summary>If set, the parent key under which to add the option.</summary>
    public String ParentKey { get; init; } = String.Empty;

    /// <summary>The option to add.</summary>
    public required AttributeOptionJson Data { get; init; } = new();
}
