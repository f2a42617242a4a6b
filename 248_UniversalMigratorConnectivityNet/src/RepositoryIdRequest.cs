/*
 * Record holding a repository id that defaults to Empty; the id is appended to the debugger
 * display data.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record RepositoryIdRequest : DisplayRecord
	{
		public string RepositoryId { get; init; } = Empty;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(RepositoryId);
		}
	}
}
