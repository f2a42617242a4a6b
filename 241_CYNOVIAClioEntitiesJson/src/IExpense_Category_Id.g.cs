using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IExpense_Category_Id
{
  long? Expense_Category_Id { get; }
}
