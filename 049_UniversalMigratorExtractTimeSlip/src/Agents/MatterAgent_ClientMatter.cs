/*
 * Turns each cached client matter into migration packets: one matter packet, one note packet and
 * four custom field value packets, each group yielded only when its include switch is enabled.
 * Name data is looked up by the matter's id. Every child packet points back to the matter through
 * the same string id and the matter packet table.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents
{
	internal class MatterAgent_ClientMatter
		: Agent<ClientMatter, Include_Any>
	{
		public required Include_Matter Include_Matter
		{
			protected get;
			init;
		}

		public required Include_MatterNote Include_MatterNote
		{
			protected get;
			init;
		}

		public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
		{
			protected get;
			init;
		}

		public required MatterFieldMapping MatterFieldMapping
		{
			protected get;
			init;
		}

		public required ContactCache Cache
		{
			protected get;
			init;
		}

		public required NameCache Names
		{
			protected get;
			init;
		}

		public required DeduplicatedContactCache DeduplicatedContacts
		{
			protected get;
			init;
		}

		/// <summary>
		/// Packets are yielded lazily for each input. The string form of Input.Id is the matter's
		/// own id and also the parent id for notes and custom fields, so all of them must use the
		/// same format.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientMatter Input, QueryExtractorInputContext InputContext)
		{
			var id = $"{Input.Id}";
			var packetTable = MigrationDbContextTables.MatterPacket;
			// name can be null, and every later use goes through ?. or is passed on as is. A
			// matter with no name entry still yields packets, with null name-derived values.
			var name = this.Names.ById.TryGetValue(Input.Id);

			if (Include_Matter.IsEnabled())
			{
				// The client is the primary contact of the deduplicated group for this matter id.
				// When there is none, ?. passes null to GetClientId.
				var clientId = GetClientId(this.DeduplicatedContacts.GetPrimary(Input.Id)?.Id);
				var status = GetPacketStatusFromClassification(name?.Classification);

				var subject = MatterFieldMapping.Subject.GetValue(name, Input);
				var description = MatterFieldMapping.Description.GetValue(name, Input);
				var referenceCode = MatterFieldMapping.ReferenceCode.GetValue(name, Input);

				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Status = status,
						Id = id,
						ReferenceCode = referenceCode,
						Subject = subject,
						Description = description,
						ClientContact =
						{
							Id = clientId
						}
					}
				}.Create();
			}

			if (Include_MatterNote.IsEnabled())
			{
				// The note id is the matter id prefixed with the ClientMatter type name, not the
				// bare matter id.
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.PrefixId(nameof(ClientMatter), Input.Id),
						Description = TextMember.FromText(Input.Notes),
						Parent = PolymorphicIds.From(id, packetTable)
					}
				}.CreateIfValid();
			}

			if (Include_MatterCustomFieldValue.IsEnabled())
			{
				// Name-derived fields read null when name is null, while InReferenceTo comes
				// straight from the input.
				var customFieldValues =
					new[]
					{
						(CustomField_FullName, name?.FullName),
						(CustomField_NickName1, name?.Nickname1),
						(CustomField_NickName2, name?.Nickname2),
						(CustomField_InReferenceTo, Input.InReferenceTo)
					};

				foreach (var customFieldValue in customFieldValues)
				{
					var (customFieldName, value) = customFieldValue;

					// Each value id combines matter id, table and field name. The definition id
					// leaves out the matter id, so every matter shares one definition per field
					// name. Null values become empty strings before CreateIfValid.
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(id, packetTable, customFieldName),
							Value = value ?? "",
							Parent = PolymorphicIds.From(id, packetTable),
							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(packetTable, customFieldName)
							}
						}
					}.CreateIfValid();
				}
			}
		}

		/// <summary>
		/// The cache itself is the item source, and the token is not passed to it.
		/// </summary>
		protected override IAsyncEnumerable<ClientMatter> GetItemsAsync(CancellationToken Token)
		{
			return this.Cache;
		}
	}
}
