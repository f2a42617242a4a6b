using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum BillState
{
  Unknown = 0,
  Draft = 1,
  Awaiting_Approval = 2,
  Awaiting_Payment = 3,
  Paid = 4,
  Void = 5,
  Deleted = 6,
}
