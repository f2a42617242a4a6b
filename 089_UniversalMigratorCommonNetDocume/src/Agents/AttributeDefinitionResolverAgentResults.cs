/*
 * Carries what an attribute-definition resolver found: optional client, matter and category
 * definitions, plus the full list of definitions. Its debugger display shows the three resolved
 * names.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public record AttributeDefinitionResolverAgentResults : DisplayRecord
{
	private readonly AttributeDefinitionJson? client;

	private readonly AttributeDefinitionJson? matter;

	private readonly AttributeDefinitionJson? category;

	private readonly ImmutableList<AttributeDefinitionJson> all;

	public AttributeDefinitionJson? Client
	{
		get
		{
			return client;
		}
		init
		{
			client = value;
		}
	}

	public AttributeDefinitionJson? Matter
	{
		get
		{
			return matter;
		}
		init
		{
			matter = value;
		}
	}

	public AttributeDefinitionJson? Category
	{
		get
		{
			return category;
		}
		init
		{
			category = value;
		}
	}

	public ImmutableList<AttributeDefinitionJson> All
	{
		get
		{
			return all;
		}
		init
		{
			all = value;
		}
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Null-conditional access gives an unresolved definition a null entry instead of throwing,
		// so the display always has three slots in client, matter, category order.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add([Client?.Name, Matter?.Name, Category?.Name]);
	}

	public AttributeDefinitionResolverAgentResults()
	{
		// All starts as an empty immutable list, so readers can enumerate it when no initializer
		// supplies one.
		all = ImmutableList.Create<AttributeDefinitionJson>();
	}
}
