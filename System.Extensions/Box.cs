namespace System;

/// <summary>
/// Holds one value by reference: a null box stands for "no value", while a present box may hold a
/// null or a value type, and everyone holding the box sees the value it carries.
/// </summary>
public class Box<T>
{
	protected Box()
	{
	}

	public Box(T Value)
	{
		this.Value = Value;
	}

	public virtual T Value { get; set; }

	public override string ToString() => $"{Value}";
}

public static class Box
{
	/// <summary>A box whose value is read and written whole across threads.</summary>
	public static Box<T> Volatile<T>(T Value) => new VolatileBox<T>(Value);

	/// <inheritdoc cref="Volatile{T}(T)"/>
	public static Box<T> AsVolatile<T>(this T Value) => new VolatileBox<T>(Value);
}
