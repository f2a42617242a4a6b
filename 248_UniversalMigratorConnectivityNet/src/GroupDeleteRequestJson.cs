/*
 * JSON body carrying a list of ids; Ids defaults to an empty array rather than an uninitialized
 * one.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	internal record GroupDeleteRequestJson : JsonRecord
	{
		public ImmutableArray<string> Ids { get; init; } = ImmutableArray<string>.Empty;
	}
}
