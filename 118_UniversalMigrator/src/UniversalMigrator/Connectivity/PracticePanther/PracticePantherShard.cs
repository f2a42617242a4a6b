namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// A shard implemented on-top of PracticePanther.
/// </summary>
[System.Serializable]
public record Shard : System.DisplayRecord
{
	/// <summary>
	/// Gets the name of this shard.
	/// </summary>
	public string? Name { get; init; }
	/// <summary>
	/// Gets the host name of this shard.
	/// </summary>
	public string? HostName { get; init; }
	
	/// <inheritdoc />
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.
		GetDebuggerDisplayBuilder(Builder).
		Data.Add(Name).
		Postfix.Add(HostName);
	
    /// <inheritdoc />
    public override string ToString()
    {
		var builder = new System.Text.StringBuilder();
		// Same layout as the other records: type name, braces, then members.
		builder.Append($"{nameof(Shard)} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Name)} = ");
		// A null Name appends nothing. The constructor default keeps this from happening unless a
		// caller sets null.
		builder.Append((object?)Name);
		builder.Append($", {nameof(HostName)} = ");
		builder.Append((object?)HostName);
		return true;
    }
	
	/// <inheritdoc />
	public Shard() : base()
	{
		// The default stays visible in output when an initializer leaves Name unset.
		Name = "<undefined>";
		// Initializers run after this constructor, so Shards.None keeps "<undefined>" as its host
		// name rather than null. Code that tests HostName for null will not detect the mock shard.
		HostName = "<undefined>";
	}
}

/// <summary>
/// Standard shards available out-of-the-box for the PracticePanther API.
/// </summary>
public static class Shards
{
	/// <summary>
	/// A mock shard without a configured host name.
	/// </summary>
	public static Shard None { get; } = new()
	{
		Name = "PracticePanther - <mock>",
	};
	/// <summary>
	/// The default shard provided by PracticePanther for cloud instances.
	/// </summary>
	public static Shard Default { get; } = new()
	{
		Name = "PracticePanther - Default",
		HostName = "api.practicepanther.com",
	};
}
