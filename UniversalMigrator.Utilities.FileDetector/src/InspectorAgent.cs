// Not in the repository: the inspector that the file detector runs, written from its options and
// from the cached facts that a document file version keeps about its content (Meta: null means not
// yet computed), which it fills in the project store.
using System.Runtime.CompilerServices;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.FileDetector;

/// <summary>
/// Finds out, for each chosen version of every document file in the project, whether its content
/// is there and, as deep as the inspector is set, its size and signatures, and stores what it found
/// on the version. A version whose content cannot be read keeps the error on its frame.
/// </summary>
internal class InspectorAgent : AgentBase<Include_Inspector, NoAgentArgs>
{
	public required Func<MigrationDbContext> ContextFactory { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		await using var Context = ContextFactory.Invoke();

		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync(Token);

		// The versions of one file in the order an inject takes them (display order, then updated and
		// created), so that the version option keeps the latest (the one an inject makes current), the
		// historical ones or both.
		var Chosen = Versions.GroupBy(x => x.Final.DocumentFile.Id)
							 .SelectMany(x => Include_DocumentFileVersion.Filter(x.OrderByVersionAscending()))
							 .ToList();

		InspectorType Depth = Options.Value;
		int Missing = 0;
		int Failed = 0;

		foreach (Frame<DocumentFileVersionPacket> Version in Chosen)
		{
			Token.ThrowIfCancellationRequested();

			try
			{
				if (Inspect(Version.Final, Depth) is false)
					Missing++;
			}
			catch (Exception Exception)
			{
				Failed++;
				AgentLogger.Warning(Exception, "The content of {Id} cannot be inspected", Version.Id);
				Version.WithStatus(Exception);
			}

			Context.AttachEntity(Version);
		}

		await Context.SaveChangesFastAsync(Token);

		AgentLogger.Information("Inspected {Count} versions: {Missing} without content, {Failed} not readable", Chosen.Count, Missing, Failed);

		yield break;
	}

	/// <summary>
	/// Returns whether the content is there; size and signatures are only read from content that is.
	/// </summary>
	private static bool Inspect(DocumentFileVersionPacket Version, InspectorType Depth)
	{
		bool Exists = Version.Meta_Exists_GetOrCompute() is true;

		if (Exists && Depth is not InspectorType.Minimal)
		{
			Version.Meta_ContentSize_GetOrCompute();

			if (Depth is not InspectorType.Condensed)
				Version.Meta_Signature_GetOrCompute();
		}

		return Exists;
	}
}
