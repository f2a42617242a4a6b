using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CustomRateType
{
  Unknown = 0,
  FlatRate = 1,
  HourlyRate = 2,
  ContingencyFee = 3,
}
