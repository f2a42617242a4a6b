using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BankTransactionType
{
  Unknown = 0,
  Asset = 1,
  Liability = 2,
}
