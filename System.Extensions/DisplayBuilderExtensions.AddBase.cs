namespace System;

public static partial class DisplayBuilderExtensions
{
	/// <summary>
	/// This builder with the parts of <paramref name="Base"/>, the builder that a base type's
	/// GetDebuggerDisplayBuilder gave back: when that is this builder its parts are here already,
	/// else each of its sections is added to this builder's.
	/// </summary>
	public static DisplayBuilder AddBase(this DisplayBuilder This, DisplayBuilder Base)
	{
		if (!ReferenceEquals(This, Base))
		{
			foreach (var (Target, Source) in new[] { (This.Type, Base.Type), (This.Id, Base.Id), (This.Prefix, Base.Prefix), (This.Data, Base.Data), (This.Postfix, Base.Postfix), (This.Status, Base.Status) })
			{
				Target.Items.AddRange(Source.Items);
			}
		}
		return This;
	}
}
