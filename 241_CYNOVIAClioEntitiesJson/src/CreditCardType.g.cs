using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CreditCardType
{
  Unknown = 0,
  Visa = 1,
  MasterCard = 2,
  AmericanExpress = 3,
  Discover = 4,
}
