/*
 * Cache for items that belong to a parent record; once loading finishes, it indexes the items by
 * parent type and by parent type plus parent id.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;
using Framework;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public abstract class ChildEntityApiCache<TJson> : ApiCache<TJson>
where TJson : JsonBase, new()
{
	protected abstract JsonType? GetParentType(TJson Input);
	protected abstract string? GetParentId(TJson Input);

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// Runs after the base load because it reads Values. An item with no parent type is filed
		// under default(JsonType), and one with no parent id under an empty string.
		By_ParentType = this.Values.ToTreeTable(
			x => GetParentType(x) ?? default,
			x => x
		);

		By_ParentType_ParentId = this.Values.ToTreeTable(
			x => GetParentType(x) ?? default,
			x => GetParentId(x) ?? "",
			x => x
		);
	}

	public TreeTable<TJson, JsonType, TJson> By_ParentType { get; private set; } = new();
	public TreeTable<TJson, JsonType, string, TJson> By_ParentType_ParentId { get; private set; } = new();
}
