namespace UniversalMigrator.Inject.IManageWork.Agents;

/// <summary>
/// The base that MatterDefaultSecurityAgent names by its options and arguments: the part's own agent
/// over security entries, whose result is the id of the item the security was set on. The arguments
/// are always <see cref="NoAgentArgs"/>, as for every agent of this part.
/// </summary>
internal abstract class InjectorAgent<TOptions, TArgs> : Agent<SecurityPacket, string, TOptions>
    where TOptions : class
    where TArgs : NoAgentArgs
{
}
