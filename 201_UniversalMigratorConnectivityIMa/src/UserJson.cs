using System.Text.Json;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Connectivity.IManageWork;

public record UserJson : JsonRecord
{
    public long Customer_Id { get; init; }

    public string User_Id { get; init; }

    /// <summary>
    /// The user's id under the name that the agents' filters read.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public string Id => User_Id;

    /// <summary>
    /// Shows the user id as data, with the customer id as a postfix expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(User_Id)
        .Postfix.AddExpression(Customer_Id, $"({nameof(Customer_Id)}");
}
