using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BillType
{
  Unknown = 0,
  MatterBill = 1,
  ClientBill = 2,
}
