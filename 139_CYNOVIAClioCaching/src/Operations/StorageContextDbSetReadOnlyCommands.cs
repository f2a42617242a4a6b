namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>Defines which directions we want to apply changes.</summary>
[Flags]
public enum SynchronizationScope
{
    /// <summary>0</summary>
    None = 0,
    /// <summary>2^0</summary>
    Add = 1 << 0,
    /// <summary>2^1</summary>
    Update = 1 << 1,
    /// <summary>2^2</summary>
    Delete = 1 << 2,
    /// <summary>2^0 - 2^1</summary>
    AddUpdate = Add | Update,
    /// <summary>2^0 - 2^2</summary>
    AddUpdateDelete = AddUpdate | Delete,
    /// <summary>
    /// The adding and updating strategies, the first sync and each later run of a continuous export
    /// alike: a full or event-stream sync first, then changed-since; the purge alone is left out.
    /// </summary>
    Initial_Continuous = AddUpdate,
    /// <summary>
    /// A whole sync that brings the cache level with the service, deletions too: the full or
    /// event-stream sync.
    /// </summary>
    Override = AddUpdateDelete,
}

/// <summary>
/// Caching preference returned from <see cref="ICachableQuery{TStorage}"/> queries.
/// </summary>
public enum CachingPreference
{
    /// <summary>Logic for whether to cache or not is handled in the API.</summary>
    Default,

    /// <summary>Query is eligible for cache pull.</summary>
    Enabled,

    /// <summary>Query is not eligible for cache pull.</summary>
    Disabled
}
