/*
 * Builds an error variant of a tree context: WithError returns null for a null exception, and
 * otherwise returns a copy whose Content is the exception, with all other members carried over
 * unchanged.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal static class DocumentTreeContextExtensions
{
	public static DocumentTreeContext? WithError(this DocumentTreeContext This, Exception? Error)
	{
		DocumentTreeContext? ErrorContext = null;
		if (Error is not null)
		{
			ErrorContext = This with
			{
				Content = Error,
			};
		}
		return ErrorContext;
	}
}
