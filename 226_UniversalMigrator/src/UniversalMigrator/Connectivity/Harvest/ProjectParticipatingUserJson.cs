/*
 * Links a user to a project with manager and default-rate flags; its debugger display marks
 * enabled status from the inherited Is_Active and shows the hourly rate as an expression.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record ProjectParticipatingUserJson : JsonBase
{
    public IdReference<UserJson>? User { get; init; }
    public IdReference<ProjectJson>? Project { get; init; }
    public bool Is_Project_Manager { get; init; }
    public bool Use_Default_Rates { get; init; }
    public decimal? Hourly_Rate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Status.IsEnabled(Is_Active)
            .Data.AddExpression(Hourly_Rate);
    }
}
