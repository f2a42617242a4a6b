using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum AccountBalanceType
{
  Unknown = 0,
  Operating = 1,
  Trust = 2,
}
