/*
 * Sends each damage packet to Clio as a damage record and returns the record the API gives back.
 * It first takes the parent matter's injected id from the Matters lookup, then maps the packet's
 * kind text to a damage type and builds the request. A blank result id makes it add a new damage;
 * otherwise it updates the damage with that id.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
	internal class DamageAgent : Agent<DamagePacket, DamageJson, Include_Damage> {
		/// <summary>
		/// Maps matter packet ids to their injected Clio ids; each damage is linked to its parent
		/// matter's Clio id through this map.
		/// </summary>
		public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

		protected override async Task<DamageJson> InjectItemAsync(
			Frame<DamagePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			var Item = default(DamageJson);
			var DefaultClient = ApiClients.DefaultClient;
			if (DefaultClient != null) {
				var MatterId = StorageAccess.GetIfPresentOrThrow(
					Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

				// The match is exact, so "general" in lower case reaches the error arm.
				var Kind = Input.Final.Kind switch {
					"General" => DamageJsonType.General,
					"Special" => DamageJsonType.Special,
					"Other" => DamageJsonType.Other,
					_ => throw StorageAccess.InvalidEnum(Input, Input.Final.Kind, x => x.Final.Kind,
							"General", "Special", "Other"),
				};

				var Request = new DamageRequest {
					Amount = Input.Final.Total.Override,
					Matter_Id = MatterId,
					Description = Input.Final.SubjectAndDescription_Computed(),
					Type = Kind,
				};

				if (Input.Result.Id.IsBlank())
					Item ??= await DefaultClient.WithoutCaching.Damages.AddItem.ByData(Request)
							.AsDataOrExceptionAsync();
				else if (Input.Result.Id.Parse().AsLong().TryGetValue(null) is { } ItemId)
					Item ??= await DefaultClient.WithoutCaching.Damages.UpdateItem.WithId(ItemId)
							.ByData(Request).AsDataOrExceptionAsync();
				else throw new UnparsableResultIdException();
			}
			return Item!;
		}
	}
}
