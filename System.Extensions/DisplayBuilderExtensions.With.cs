namespace System;

public static partial class DisplayBuilderExtensions
{
	/// <summary>Adds the value to the <see cref="DisplayBuilder.Type"/> section.</summary>
	public static DisplayBuilder WithType(this DisplayBuilder This, object? Value) => This.Type.Add(Value);

	/// <summary>Adds the value to the <see cref="DisplayBuilder.Data"/> section.</summary>
	public static DisplayBuilder WithData(this DisplayBuilder This, object? Value) => This.Data.Add(Value);

	/// <summary>Adds the value to the <see cref="DisplayBuilder.Postfix"/> section.</summary>
	public static DisplayBuilder WithPostfix(this DisplayBuilder This, object? Value) => This.Postfix.Add(Value);
}
