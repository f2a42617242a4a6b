namespace System;

/// <summary>
/// A debugger type proxy (<c>[DebuggerTypeProxy(typeof(DebuggerProxy))]</c>) that shows an object's
/// display text beside the object itself.
/// </summary>
public sealed class DebuggerProxy(object Value)
{
	public string? Display => DisplayBuilder.Text(Value);

	public object Value { get; } = Value;
}
