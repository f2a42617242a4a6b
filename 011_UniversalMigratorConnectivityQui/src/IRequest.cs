namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// A request body that creates or changes a record of type TJson, so the client sends it to that
/// record's endpoint (<see cref="ApiClient.InsertAsync{TJson}(IRequest{TJson}?, CancellationToken)"/>).
/// </summary>
public interface IRequest<TJson>;
