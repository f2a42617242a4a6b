namespace UniversalMigrator.Storage;

public partial class Frame<TFields>
{
	/// <summary>
	/// A frame over a packet already filled in (<paramref name="Original"/>) and the source it was read
	/// from (<paramref name="Source"/>), both given by name: <c>new Frame&lt;T&gt;(Original: new() { … },
	/// Source: new() { … })</c>. The frame takes its packet's id at once, as <c>Create</c> gives it.
	/// </summary>
	public Frame(TFields Original, FrameSource Source) : this()
	{
		this.Original = Original;
		this.Source = Source;
		Id = Original.Id;
	}
}
