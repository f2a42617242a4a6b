/*
 * Turns party group records from the cache into contact category packets for the Agent base class.
 * GetItemsAsync supplies the cached records as the item stream, and ConvertItemAsync maps each
 * record to one packet that also carries the record's serialized JSON.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Builders;
using UniversalMigrator.Builders.Cli;
using UniversalMigrator.Containers;
using UniversalMigrator.Core.Providers;
using UniversalMigrator.MerusCase.Cache;
using UniversalMigrator.MerusCase.Urls;
using UniversalMigrator.MerusCase.Entities;
using UniversalMigrator.MerusCase.Object.Contract.Packets;
using static System.IO.Path;
using static System.Linq.Enumerable;
using static System.StringComparer;
using static UniversalMigrator.AgentExtensions;
using static UniversalMigrator.CachedDeserializer;
using UniversalMigrator;
using UniversalMigrator.Cache;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class ContactCategoryAgent_PartyGroup : Agent<PartyGroupListJson, Include_ContactCategory>
{
	/// <summary>
	/// Required and init-only, so it must be set when the agent is created; only this class and its
	/// subclasses can read it.
	/// </summary>
	public required PartyGroupListApiCache Cache {protected get; init;}

	/// <summary>
	/// A null GroupName becomes "Unknown Subject", so Subject is never null, and the Id is passed
	/// through GetPartyGroupId.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync (PartyGroupListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// Id and Subject both land on the one Original record.
		var Packet =
			new Frame<ContactCategoryPacket>
			{
				Original = { Id = GetPartyGroupId(Input.Id), Subject = Input.GroupName ?? "Unknown Subject" },

				Source = { Content = Input.Serialize() }
			};

		yield return Packet.Create();
	}

	protected override IAsyncEnumerable<PartyGroupListJson> GetItemsAsync (CancellationToken Token)
	{
		// The cache is itself the async record sequence and is returned unfiltered.
		return Cache;
	}
}
