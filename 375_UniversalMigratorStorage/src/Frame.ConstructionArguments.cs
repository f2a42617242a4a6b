namespace UniversalMigrator.Storage;

public partial class Frame<TFields>
{
	/// <summary>
	/// What a frame is built from in one step: its original packet and the source it was read from.
	/// </summary>
	public class ConstructionArguments
	{
		public TFields Original { get; init; } = new();
		public FrameSource Source { get; init; } = new();
	}

	/// <summary>
	/// A frame whose original and source are the ones <paramref name="Arguments"/> holds.
	/// </summary>
	public Frame(ConstructionArguments Arguments) : this()
	{
		Original = Arguments.Original;
		Source = Arguments.Source;
	}
}
