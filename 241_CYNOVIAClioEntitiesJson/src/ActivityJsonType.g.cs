using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum ActivityJsonType
{
  Unknown = 0,
  TimeEntry = 1,
  ExpenseEntry = 2,
  HardCostEntry = 3,
  SoftCostEntry = 4,
  FixedFee = 5,
  ManualTimeEntry = 6,
  Expense = 7,
  ManualExpense = 8,
  FixedPriceItem = 9,
  FlatAdmin = 10,
  Time = 11,
  Fee = 12,
  OneTimeExpense = 13,
  VendorExpense = 14,
  DisbursementCost = 15,
  Expense_Entry = 16,
  Soft_Expense_Entry = 17,
}
