/*
 * Records a failure by copying a context with the exception as its Content.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal static class DocumentTreeContextExtensions
{
	public static DocumentTreeContext WithError(this DocumentTreeContext This, Exception Error)
	{
		DocumentTreeContext Result = null;
		// A null error returns null, not the original context.
		if (Error is not null)
		{
			Result = This with {Content = Error};
		}

		return Result;
	}
}
