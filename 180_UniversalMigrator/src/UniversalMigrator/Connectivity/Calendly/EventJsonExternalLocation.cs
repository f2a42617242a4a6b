/*
 * Immutable record for an event's external meeting location: kind, name, join link, dial-in
 * details, and the Failed, Pushed and Processing flags with an error notice.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonExternalLocation()
    : JsonBase<long>
{
    public string Name { get; init; }
    public string Kind { get; init; }
    public bool Failed { get; init; }
    public bool Pushed { get; init; }
    public bool Processing { get; init; }
    public string Join_Url { get; init; }
    public string Phone_Number { get; init; }
    public string Access_Code { get; init; }
    public string User_Name { get; init; }
    /// <summary>
    /// Nullable, so an absent list can be told apart from an empty one.
    /// </summary>
    public ImmutableArray<string>? Additional_Phone_Numbers { get; init; }
    public string Error_Notice { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Kind)
            .Data.Add(Name);
}
