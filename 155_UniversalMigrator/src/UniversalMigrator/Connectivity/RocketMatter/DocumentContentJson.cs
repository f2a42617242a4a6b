/*
 * Holds one document or folder record read from the service's JSON, linking it to its matter,
 * parent document and owning user. Its flags mark invoices, folders, deleted and client items. All
 * properties are init-only, so a record cannot be changed once it is built.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record DocumentContentJson : LongJsonBase
{
	public long? ParentDocumentId { get; init; }

	public string Name { get; init; }

	public string Path { get; init; }

	public ImmutableArray<string>? NestedPath { get; init; }

	public long DocumentTypeId { get; init; }

	public long? DocumentId { get; init; }

	public long MatterId { get; init; }

	public IdReferenceJson<long, UserJson> User { get; init; }

	public DateTime CreatedDate { get; init; }

	public DateTime? BillingDate { get; init; }

	public bool IsInvoice { get; init; }

	public bool IsFolder { get; init; }

	public bool IsDeleted { get; init; }

	public bool IsClient { get; init; }


	/// <summary>
	/// Takes the builder returned by the inherited implementation and adds Name to its Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
