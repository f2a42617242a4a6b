namespace System.Text.Json;

/// <summary>
/// A <see cref="ConfiguredJsonSerializer"/> with one shared instance per derived type, e.g.
/// StaticJsonSerializer&lt;ApiClientSerializer&gt;.Instance.Serialize(Value).
/// </summary>
public abstract class StaticJsonSerializer<TSelf> : ConfiguredJsonSerializer where TSelf : StaticJsonSerializer<TSelf>, new()
{
	public static TSelf Instance { get; } = new();
}
