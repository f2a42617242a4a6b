/*
 * Holds the client, matter and category values shared by the options of attribute-definition
 * resolver agents. Each value can be set only at initialization and defaults to an empty string.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract record AttributeDefinitionResolverAgentOptionsBase : AgentOptionsBase
{
	private readonly string client = string.Empty;

	private readonly string matter = string.Empty;

	private readonly string category = string.Empty;

	public string Client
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

	public string Matter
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

	public string Category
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

	/// <summary>
	/// Enabled is switched on here, so every derived options record starts enabled before any
	/// object initializer runs.
	/// </summary>
	protected AttributeDefinitionResolverAgentOptionsBase()
	{
		base.Enabled = true;
	}
}
