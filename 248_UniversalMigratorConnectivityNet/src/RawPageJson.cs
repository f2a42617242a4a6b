/*
 * Shapes the JSON of one listing page. A page carries active documents, purged documents and an
 * optional Next link. Active and deleted entries expose their identity through IHasId and add that
 * ID to their debugger display.
 */
using System.Collections.Immutable;
using System.Text.Json;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record DeletedRawJson : JsonRecord, IHasId<string>
{
	public    long   DocModNum { get; init; }
	
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public                     string  DocId { get; init; } = string.Empty;

	/// <summary>
	/// Deleted entries are keyed by DocId, whereas active entries use EnvId.
	/// </summary>
	string IHasId<string>.Id => DocId;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id
			.Add(this.DocId);
	}
}

public record ActiveRawJson : JsonRecord, IHasId<string>
{
	public    long   DocModNum { get; init; }
	
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public                     string? EnvId { get; init; } = string.Empty;

	string IHasId<string>.Id => this.EnvId;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id
			.Add(this.EnvId);
	}
}

public record RawJson : JsonRecord<string>
{
	public long DocModNum { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

public record RawPageJson : JsonRecord
{
	/// <summary>
	/// Both lists are nullable, so a page can omit either one.
	/// </summary>
	public ImmutableArray<ActiveRawJson>?  List { get; init; }
	public ImmutableArray<DeletedRawJson>? PurgedDocs { get; init; }
	public string?                          Next { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text counts only List, not PurgedDocs, and passes Next with the label Has
		// more content.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(this.List, "Listed Documents")
			.Postfix.AddExpression(this.Next, "Has more content");
	}
}
