// The texts of these tables are not in this repository: each constant or property gives its own
// name. (The token header and payload texts and separators, the paths of the user and workflow
// reads, and the JSON name of a download token.) No signing value is made up: the token is put
// together and signed from these texts as they stand.

namespace UniversalMigrator.Connectivity.Lawcus;

internal sealed class Globals
{
	public static Globals Instance { get; } = new();

	public EncTexts enc { get; } = new();

	internal sealed class EncTexts
	{
		public string Type => nameof(Type);
		public string JWT => nameof(JWT);
		public string Algo => nameof(Algo);
		public string HS256 => nameof(HS256);
		public string anonymous => nameof(anonymous);
		public string dot => nameof(dot);
		public string space => nameof(space);
	}
}

internal static class JsonPropertyNames
{
	public const string Token = nameof(Token);
}

public partial class UserEndpoint
{
	private const string UserLoadPath = nameof(UserLoadPath);
	private const string UserMePath = nameof(UserMePath);
}

public partial class WorkflowEndpoint
{
	private const string WorkflowSearchPath = nameof(WorkflowSearchPath);
}
