using System.CodeDom.Compiler;
using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Domain;


namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Provides extensions for <see cref="PathExtractor"/> types.
/// </summary>
public static class PathExtractorExtensions
{
	/// <summary>
	/// Runs the actions of the specified <see cref="PathExtractor"/> using the given <see cref="PathExtractorContext"/> and <see cref="ILogger"/>.
	/// </summary>
	public static ExtractorActionResult InvokeActions
	(
		this PathExtractor This,
		PathExtractorContext PathExtractorContext,
		ILogger? Logger
	)
	{
		List<Frame> Result = [];
		PathExtractorContext Context = PathExtractorContext;
		// Actions run in order and each one sees the context left by the one before it, so
		// reordering actions changes what later actions read.
		foreach (ExtractorAction Action in This.Actions)
		{
			ExtractorActionContext ActionContext = new()
			{
				Logger = Logger,
				Context = Context,
			};
			ExtractorActionResult? ActionResult = Action.Invoke(ActionContext);
			// A null result skips the action entirely: it adds no frames and keeps the current
			// context.
			if (ActionResult != default)
			{
				Result.Add(ActionResult.Frames);
				PathExtractorContext? NewContext = ActionResult.NewContext;
				// A result without a new context keeps the previous one, so an action can emit
				// frames without resetting fields set earlier.
				if (NewContext != default)
					Context = NewContext;
			}
		}
		// The final context is returned so the caller can pass it on, for example as the parent of
		// child paths.
		return new()
		{
			Frames = Result.ToImmutableArray(),
			NewContext = Context,
		};
	}
}
