/*
 * Links from a case task: single references to its case, creator, completer and priority, and
 * lists for directed-to and CC recipients.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseTaskJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case { get; init; }

	public ItemIdReferenceJson<string>? CreatedBy { get; init; }

	public ItemIdReferenceJson<string>? CompletedBy { get; init; }

	public ItemIdReferenceJson<string>? Priority { get; init; }

	public ListIdReferenceJson<string>? DirectedTo { get; init; }

	public ListIdReferenceJson<string>? CC_To { get; init; }
}
