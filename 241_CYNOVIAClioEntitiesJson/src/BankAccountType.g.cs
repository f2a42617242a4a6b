using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BankAccountType
{
  Unknown = 0,
  Operating = 1,
  Trust = 2,
}
