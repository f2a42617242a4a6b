namespace UniversalMigrator.Storage;

/// <summary>
/// A frame whose packet is filled in later, when the agent pipeline takes the frame up: the
/// amendment that <see cref="PacketPromises"/> gives it runs then, and the frame is created after it.
/// </summary>
public interface IFramePromise
{
	/// <summary>
	/// Runs the frame's pending amendment once, then creates the frame; a frame with none pending is
	/// left as it is.
	/// </summary>
	Task KeepPromiseAsync(CancellationToken Token = default);
}

/// <summary>
/// What an amendment is given beside the packet: the frame that holds it and the token of the run.
/// </summary>
public sealed class AmendmentContext
{
	public required Frame Frame { get; init; }

	public CancellationToken Token { get; init; }
}

public partial class Frame<TFields> : IFramePromise
{
	private Func<TFields, AmendmentContext, Task<TFields>>? PendingAmendment;

	internal void Promise(Func<TFields, AmendmentContext, Task<TFields>> Amendment) => PendingAmendment = Amendment;

	public async Task KeepPromiseAsync(CancellationToken Token = default)
	{
		var Amendment = Interlocked.Exchange(ref PendingAmendment, null);
		if (Amendment is null)
			return;

		// The amendment works on the frame's own original, which may already carry what was set on
		// the frame meanwhile (e.g. its streets); a packet it hands back in its place is taken.
		Original = await Amendment(Original, new AmendmentContext { Frame = this, Token = Token }).ConfigureAwait(false) ?? Original;
		this.Create();
	}
}

public static class PacketPromises
{
	extension<TPacket>(TPacket) where TPacket : Packet, new()
	{
		/// <summary>
		/// A frame for the packet with the id, whose other members the amendment fills in when the
		/// pipeline takes the frame up (see <see cref="IFramePromise"/>).
		/// </summary>
		public static Frame<TPacket> Promise(string Id, Func<TPacket, AmendmentContext, Task<TPacket>> Amendment)
		{
			Frame<TPacket> Response = new();
			Response.Original.Id = Id;
			Response.Id = Id;
			Response.Promise(Amendment);
			return Response;
		}
	}
}
