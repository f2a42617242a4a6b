namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// The reply to a request that starts a background job: the id of the job to wait for.
/// </summary>
public record StartJobJson : JsonRecord<long>;
