/*
 * Turns people type records from the cache into contact category packets for the Agent base class.
 * GetItemsAsync hands the cached records over as the item stream, and ConvertItemAsync maps each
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

class ContactCategoryAgent_PeopleType : Agent<PeopleTypeListJson, Include_ContactCategory>
{
	/// <summary>
	/// Required and init-only, so it must be supplied when the agent is created; its getter is
	/// visible only to this class and its subclasses.
	/// </summary>
	public required PeopleTypeListApiCache Cache {protected get; init;}

	/// <summary>
	/// A null Type becomes "Unknown Subject", so Subject is never null; Display_Order is copied as
	/// the display order and the Id goes through GetPeopleTypeId.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync (PeopleTypeListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// Id, DisplayOrder and Subject are set on the same Original object; their order does not
		// matter.
		var Packet =
			new Frame<ContactCategoryPacket>
			{
				Original = { Id = GetPeopleTypeId(Input.Id), DisplayOrder = Input.Display_Order, Subject = Input.Type ?? "Unknown Subject" },

				Source = { Content = Input.Serialize() }
			};

		yield return Packet.Create();
	}

	protected override IAsyncEnumerable<PeopleTypeListJson> GetItemsAsync (CancellationToken Token)
	{
		// The cache is itself the async record sequence and is returned as is.
		return Cache;
	}
}
