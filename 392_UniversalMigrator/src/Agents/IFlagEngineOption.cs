namespace UniversalMigrator.Agents;

/// <summary>
/// An engine option that can be switched on and off.
/// </summary>
public interface IFlagEngineOption : IEngineOption, IFlagOption
{
}
