using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DocumentAutomationState
{
  Unknown = 0,
  Not_Started = 1,
  Queued = 2,
  In_Progress = 3,
  Completed = 4,
  Failed = 5,
}
