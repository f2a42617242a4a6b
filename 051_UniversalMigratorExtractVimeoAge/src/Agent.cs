namespace UniversalMigrator.Extract.Vimeo.Agents;

/// <summary>
/// Base for the extractor agents: the names of the video's custom fields, JSON serialization and
/// view links built from the configured API clients.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	public static string Custom_Duration { get; } = "Duration";

	public static string Custom_Width { get; } = "Width";

	public static string Custom_Quality { get; } = "Quality";

	public static string Custom_Rendition { get; } = "Rendition";

	public static string Custom_Fps { get; } = "FPS";

	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// An empty string, never null, when no default API client is configured.
	/// </summary>
	protected string GetViewUrl(object Input) => ApiClients.DefaultClient?.GetViewUrl(Input) ?? string.Empty;
}
