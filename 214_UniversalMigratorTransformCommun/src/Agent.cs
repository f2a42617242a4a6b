using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

/// <summary>
/// Base for this transform's agents, which read packets already in the store and take no agent
/// arguments.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// The packet that a stored frame converts to: its final state, which the agent frames anew.
	/// </summary>
	protected static TPacket Convert<TPacket>(Frame<TPacket> Input) where TPacket : Packet, new() => Input.Final;
}

/// <summary>
/// Hands a frame to a function, e.g. a frame to the packet that it converts to.
/// </summary>
internal static class FrameSelectExtensions
{
	public static TResult Select<TPacket, TResult>(this Frame<TPacket> This, Func<Frame<TPacket>, TResult> Selector) where TPacket : Packet, new() => Selector(This);
}
