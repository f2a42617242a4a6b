namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A record with its creation and update times.
/// </summary>
public interface IRecordBase : ICreated_At, IUpdated_At;
