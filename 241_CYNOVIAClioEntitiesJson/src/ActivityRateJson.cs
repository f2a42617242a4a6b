/*
 * JSON record for an activity rate, optionally tied to a user, group or co-counsel contact id;
 * debugger text shows the rate and passes Flat_Rate to AddFlag.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record ActivityRateJson : JsonBase<long, ActivityRateJson>
{
    public decimal Rate { get; init; }
    public bool Flat_Rate { get; init; }
    public long? Co_Counsel_Contact_Id { get; init; }
    public IdReferenceJson<long, UserJson>? User { get; init; }
    public IdReferenceJson<long, GroupJson>? Group { get; init; }

    // Debug
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Rate).Postfix.AddFlag(Flat_Rate, "Flat_Rate");
}
