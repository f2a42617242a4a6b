/*
 * Holds one folder listing as returned by ListItemsAsync: the entries in Data and the Parent
 * value. Its debugger text shows Parent and the entry count.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

using System.Collections.Immutable;

public record FileSystemResponseJson : JsonBase
{
	/// <summary>
	/// Being nullable, Data can be null, which is a different state from an empty array.
	/// </summary>
	public ImmutableArray<FileSystemEntryJson>? Data { get; init; }

	public string Parent { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Parent).Postfix.AddCount(Data);
	}

	public override string ToString()
	{
		var spb = new System.Text.StringBuilder();
		spb.Append($"{nameof(FileSystemResponseJson)} {{");

		if (PrintMembers(spb))
		{
			spb.Append(' ');
		}

		spb.Append('}');
		return spb.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder Builder)
	{
		if (base.PrintMembers(Builder)) Builder.Append(", ");

		Builder.Append($"{nameof(FileSystemResponseJson.Data)} = {Data}");
		Builder.Append($", {nameof(FileSystemResponseJson.Parent)} = {Parent}");

		return true;
	}
}
