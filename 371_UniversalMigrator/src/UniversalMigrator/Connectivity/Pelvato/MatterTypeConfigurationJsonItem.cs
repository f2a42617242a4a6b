/*
 * One entry of a matter type configuration's Items list.
 */
namespace UniversalMigrator.Connectivity.Pelvato;
public record MatterTypeConfigurationJsonItem : System.Data.IdRecord<string>
{
    public string ProviderId { get; init; }
    public string Name { get; init; }
    /// <summary>
    /// Extends the base debugger display with ProviderId as the type part and Name as data.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(ProviderId).Data.Add(Name);
}
