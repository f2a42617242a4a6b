/*
 * Adds a required packet status provider to the base agent, so subclasses get packet statuses from
 * the injected provider.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal abstract class Agent<TData, TOptions, TPacketStatusProvider> : Agent<TData, TOptions>
    where TOptions : class
    where TPacketStatusProvider : PacketStatusProvider
{
    public required TPacketStatusProvider StatusProvider { protected get; init; }

    /// <summary>
    /// The new modifier hides any inherited GetPacketStatus for calls made through this type.
    /// </summary>
    protected new PacketStatus GetPacketStatus<T>(T Input)
    {
        return StatusProvider.GetPacketStatus(Input);
    }
}
