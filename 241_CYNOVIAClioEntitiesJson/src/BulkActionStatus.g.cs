using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BulkActionStatus
{
  Unknown = 0,
  Not_Started = 1,
  Queued = 2,
  In_Progress = 3,
  Completed = 4,
  Failed = 5,
  Stalled_Out = 6,
  Canceled = 7,
  Successful = 8,
  Marking_Exports_Read = 9,
  Marking_Exports_Read_Failed = 10,
  Export_Generation_Failed = 11,
  Initializing = 12,
  Running = 13,
  Succeeded = 14,
  Cancelled = 15,
}
