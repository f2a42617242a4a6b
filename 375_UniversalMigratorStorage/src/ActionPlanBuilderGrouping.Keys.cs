using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

public static partial class ActionPlanBuilderGrouping
{
	/// <summary>
	/// Groups by the id the reference points at.
	/// </summary>
	public static Expression<Func<Frame<TPacket>, object>> GroupById<TPacket>(Expression<Func<Frame<TPacket>, FrameIdReference>> Selector) where TPacket : Packet, new()
		=> Expression.Lambda<Func<Frame<TPacket>, object>>(
			Expression.Convert(Expression.Property(Selector.Body, nameof(FrameIdReference.Id)), typeof(object)),
			Selector.Parameters);

	/// <summary>
	/// Groups by the type and the id the reference points at, so equal ids of different types
	/// fall into different groups.
	/// </summary>
	public static Expression<Func<Frame<TPacket>, object>> GroupByPolymorphicId<TPacket>(Expression<Func<Frame<TPacket>, PolymorphicId>> Selector) where TPacket : Packet, new()
		=> Expression.Lambda<Func<Frame<TPacket>, object>>(
			Expression.Convert(
				Expression.Call(typeof(Tuple), nameof(Tuple.Create), [typeof(string), typeof(string)],
					Expression.Property(Selector.Body, nameof(PolymorphicId.Type)),
					Expression.Property(Selector.Body, nameof(PolymorphicId.Id))),
				typeof(object)),
			Selector.Parameters);
}
