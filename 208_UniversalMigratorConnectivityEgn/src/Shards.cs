/*
 * Supplies a placeholder shard and builds shards from URLs or bare host names.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public static class Shards
{
	public static Shard None {
		get;
	} = new() {
		Name = "<None>"
	};

	public static Shard TryParse(string Input)
	{
		Shard Output = null;
		foreach (var Current in
		new string[] { Input, "https://" + Input }) {
			if (Uri.TryCreate(Current, UriKind.Absolute, out var URI)) {
				Output = new() {
					HostName = URI.Host,
					Name = URI.Host
				};
				break;
			}
		}
		return Output;
	}
}
