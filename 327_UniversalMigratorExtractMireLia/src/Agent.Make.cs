using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia;

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// A new frame whose packet the given action fills, made ready to save.
	/// </summary>
	protected static Frame<TPacket> Make<TPacket>(Action<TPacket> Fill)
		where TPacket : Packet, new()
	{
		var Output = new Frame<TPacket>();
		Fill(Output.Original);
		return Output.Create();
	}
}
