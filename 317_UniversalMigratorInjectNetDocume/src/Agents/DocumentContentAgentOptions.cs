/*
 * Builds the per-agent switches for which document notes and custom field values are included,
 * copying them from the engine-wide migration options, with the resolved scope going to the base
 * options.
 */
namespace UniversalMigrator.Inject.NetDocuments.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Agents;

internal record DocumentContentAgentOptions : AgentOptions
{
	public int Threads { get; init; }

	/// <summary>
	/// Leaves every flag false, so callers can set them with object initializers.
	/// </summary>
	public DocumentContentAgentOptions()
	{
	}

	public bool Include_DocumentFileNote
	{
		get;
		init;
	}
	public bool Include_DocumentFileVersionNote
	{
		get;
		init;
	} = default;

	public bool Include_DocumentFileCustomFieldValue
	{
		get;
		init;
	} = default;

	public bool Include_DocumentFileCustomFieldValue_UniversalId
	{
		get;
		init;
	} = default;

	public bool Include_DocumentFileCustomFieldValue_LegacyDocId
	{
		get;
		init;
	} = default;

	public DocumentContentAgentOptions(
		MigrationEngineOptions Options,
		ScopeResolverAgentResults ResolvedCabinet)
		: base(Options, ResolvedCabinet)
	{
		{
			// Both note flags come from the engine's comment-related custom field settings.
			this.Include_DocumentFileNote = Options
				.Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes;
			this.Include_DocumentFileVersionNote = Options
				.Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes;
		}
		// Unlike the other flags, this one goes through FlagOptions.IsEnabled instead of being
		// copied directly.
		this.Include_DocumentFileCustomFieldValue = FlagOptions
			.IsEnabled(
				Options.Include_DocumentFileCustomFieldValue);
		this.Include_DocumentFileCustomFieldValue_UniversalId = Options
				.Include_DocumentFileCustomFieldValue_UniversalId;
		this.Include_DocumentFileCustomFieldValue_LegacyDocId = Options
			.Include_DocumentFileCustomFieldValue_LegacyDocId;
	}
}
