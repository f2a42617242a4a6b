/*
 * Turns each legacy activity record into migration packets: one main packet, which is a
 * communication, task entry or calendar entry, plus link packets to contacts, matters and users.
 * ConvertItemAsync maps the record's ExtendedById to an activity class with ConvertIdToType. It
 * then maps that class to a target table name with ConvertClassToType and branches on that name.
 * Inside a branch, each packet kind is gated by its own injected Include_* option through
 * FlagOptions.IsEnabled, so the main packet and each link kind switch on or off independently.
 * Contact keys pass through the injected converter before linking, and dates are placed in the
 * injected target time zone.
 */
namespace UniversalMigrator.Extract.FileMakerPro.Agents;

using Agents;
using Engine;
using Engine.Agents;
using FileMakerPro.Legacy;
using Storage;

/// <summary>
/// Reads ActivityBase rows and yields objects of several packet types from one asynchronous stream,
/// the main packet first and its links after it.
/// </summary>
internal class ActivityBaseAgent
	: Agent<ActivityBase, Include_Any>
{
	/// <summary>
	/// Each Include_* option enables exactly one packet kind in ConvertItemAsync. When one is
	/// disabled, only its own packet or loop is skipped, and the rest of the branch still runs.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	/// <summary>
	/// Resolves a raw contact key from the record to the entity id used in links. Every contact and
	/// matter loop applies it before Distinct, so two keys that resolve to the same entity produce
	/// a single link.
	/// </summary>
	public required ContactToEntityConverter Converter { protected get; init; }
	/// <summary>
	/// The zone passed to every WithTimeZone call below, for communication dates, task due dates
	/// and calendar dates alike.
	/// </summary>
	public required Target_TimeZone_Resolved TimeZone { protected get; init; }

	/// <summary>
	/// Tests the id against fixed prefixes in order, and the first match wins. An id that matches
	/// none of them gives null.
	/// </summary>
	protected static Type? ConvertIdToType(string Id)
	{
		/**/ if (Id.AsText().StartsWith("{09dd09d2-8aa5-40ef-8348-d9997fa66459}")) return typeof(ActivityEventItem);
		else if (Id.AsText().StartsWith("{2104a165-5e6c-4322-9e53-fc9d353b9a46}")) return typeof(ActivityLetter);
		else if (Id.AsText().StartsWith("{59106017-c2da-4828-87fa-0a0ffb3e2f91}")) return typeof(ActivityMessage);
		else if (Id.AsText().StartsWith("{bdbd71a9-b58b-4d19-abcb-8f880e9fdd6c}")) return typeof(ActivityPhoneCall);
		else if (Id.AsText().StartsWith("{7b681671-4926-4ca1-a3fe-2b378bc29fdc}")) return typeof(ActivityTaskEntry);
		else return null;
	}

	protected static string ConvertClassToType(Type Input)
	{
		// The match uses exact type equality, so a subclass of a listed type is not matched.
		// Letters, messages and phone calls share the communication table. A null or unlisted type
		// falls through to String.Empty.
		if (Input == typeof(ActivityEventItem)) return MigrationDbContextTables.CalendarEntryPacket;
		else if (Input == typeof(ActivityLetter)) return MigrationDbContextTables.CommunicationPacket;
		else if (Input == typeof(ActivityMessage)) return MigrationDbContextTables.CommunicationPacket;
		else if (Input == typeof(ActivityPhoneCall)) return MigrationDbContextTables.CommunicationPacket;
		else if (Input == typeof(ActivityTaskEntry)) return MigrationDbContextTables.TaskEntryPacket;
		else return String.Empty;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityBase Input, QueryExtractorInputContext InputContext)
	{
		// A missing id becomes an empty string, which then seeds the main packet id and every
		// aggregate link id built from it.
		var packetId = Input.Id ?? String.Empty;
		var type = ConvertIdToType(Input.ExtendedById);
		// The branch below is chosen by this table name, not by the class. For example, a
		// phone-call prefix gives ActivityPhoneCall, which gives CommunicationPacket, so the
		// communication branch runs.
		var packetType = ConvertClassToType(type);
		// Inactive source records are kept, but marked Archived rather than dropped.
		var packetStatus = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;

		if (packetType == MigrationDbContextTables.CommunicationPacket)
		{
			if (FlagOptions.IsEnabled(Include_Communication))
			{
				// Only the three communication classes reach this branch, and each gets its own
				// kind. The String.Empty arm is taken only if another class were ever mapped to
				// the communication table.
				var inputKind = type == typeof(ActivityLetter) ? CommunicationPacketKind.PostalMail :
								type == typeof(ActivityMessage) ? CommunicationPacketKind.Chat :
								type == typeof(ActivityPhoneCall) ? CommunicationPacketKind.PhoneCall :
								String.Empty;

				// Description is passed to FromHtmlOrText, so it may hold either HTML or plain
				// text. From and Till are converted separately with the same target zone.
				var outputPacket = new Frame<CommunicationPacket>
				{
					Original =
					{
						Status = packetStatus,
						Id = packetId,

						Kind = inputKind,
						Subject = Input.Subject,
						Body = TextMember.FromHtmlOrText(Input.Description),

						Date =
						{
							From = Input.Date_From.WithTimeZone(TimeZone.Value),
							Till = Input.Date_Till.WithTimeZone(TimeZone.Value),
						},
					},
				};

				// WithMeta attaches metadata resolved from the source record. The link packets
				// below are created without it.
				yield return outputPacket.WithMeta(Input, MetaResolver).Create();
			}

			// The role table has one row, which pairs the activity-to-contact role with ContactId.
			// Each distinct resolved contact yields one packet, whose id combines the packet id,
			// the role and the contact. Example: ContactId [a, b, a], where a and b both resolve
			// to entity X, yields one packet for X.
			if (FlagOptions.IsEnabled(Include_CommunicationRelatedContact))
				foreach (var (roleId, contactIds) in new (string RoleId, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToContact, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<CommunicationRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								Communication = { Id = packetId },
								RelatedTo = PolymorphicIds.FromContact(contactId),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// Builds matter links from the ContactId list, resolved through the same converter,
			// and tags the target with the matter table.
			if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
				foreach (var (roleId, contactIds) in new (string RoleId, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToMatter, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<CommunicationRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								Communication = { Id = packetId },
								RelatedTo = PolymorphicIds.From(contactId, MigrationDbContextTables.MatterPacket),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// The three rows give the To, Cc and By roles from TF_ContactId, CC_ContactId and
			// ContactId. Distinct works within one row only. So a contact listed under both To and
			// Cc gets two participant packets, told apart by their role ids and roles.
			if (FlagOptions.IsEnabled(Include_CommunicationParticipatingContact))
				foreach (var (roleId, roleMode, contactIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.To,  RoleMode: CommunicationParticipatingPacketRole.To, KeyIds: Input.TF_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.Cc,  RoleMode: CommunicationParticipatingPacketRole.Cc, KeyIds: Input.CC_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var participantPacket = new Frame<CommunicationParticipatingEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								Role = roleMode,
								Communication = { Id = packetId },
								Participant = { Type = MigrationDbContextTables.ContactPacket, Id = contactId },
							},
						};

						yield return participantPacket.Create();
					}

			// Account ids are used as they are, with no converter step. Only duplicates within
			// AccountId are removed.
			if (FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
				foreach (var (roleId, roleMode, accountIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToUser.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.AccountId),
				})
					foreach (var accountId in accountIds.Distinct().ToList())
					{
						var participantPacket = new Frame<CommunicationParticipatingEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, accountId),
								Role = roleMode,
								Communication = { Id = packetId },
								Participant = { Type = MigrationDbContextTables.UserPacket, Id = accountId },
							},
						};

						yield return participantPacket.Create();
					}
		}

		else if (packetType == MigrationDbContextTables.TaskEntryPacket)
		{
			if (FlagOptions.IsEnabled(Include_TaskEntry))
			{
				// The priority text is parsed once, before the packet is built.
				var outputPacketPriority = TaskEntryPacketPriorities.Parse(Input.Priority);

				// Stage is Completed when PercentComplete is 1 or more, and NotStarted otherwise,
				// so 0.5 gives NotStarted and 1 gives Completed. The due time falls back from
				// Due_At to Date_Till to Date_From, taking the first converted value that is not
				// null.
				var outputPacket = new Frame<TaskEntryPacket>
				{
					Original =
					{
						Status = packetStatus,
						Id = packetId,

						Stage = Input.PercentComplete >= 1 ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.NotStarted,
						Subject = Input.Subject,
						Description = TextMember.FromHtmlOrText(Input.Description),
						Due =
						{
							At = Input.Due_At.WithTimeZone(TimeZone.Value)
								?? Input.Date_Till.WithTimeZone(TimeZone.Value)
								?? Input.Date_From.WithTimeZone(TimeZone.Value),
						},
						Priority = outputPacketPriority,
					},
				};

				yield return outputPacket.WithMeta(Input, MetaResolver).Create();
			}

			// Uses the same three To, Cc and By rows as the communication participants. Each row
			// yields related-contact packets, and the role id is what separates links to the same
			// contact under different roles.
			if (FlagOptions.IsEnabled(Include_TaskEntryRelatedContact))
				foreach (var (roleId, roleMode, contactIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.To,  RoleMode: CommunicationParticipatingPacketRole.To, KeyIds: Input.TF_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.Cc,  RoleMode: CommunicationParticipatingPacketRole.Cc, KeyIds: Input.CC_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<TaskEntryRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								TaskEntry = { Id = packetId },
								RelatedTo = PolymorphicIds.FromContact(contactId),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// The matter links here mirror the communication ones: ContactId is resolved through
			// the converter, and the target is tagged with the matter table.
			if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
				foreach (var (roleId, contactIds) in new (string RoleId, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToMatter, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<TaskEntryRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								TaskEntry = { Id = packetId },
								RelatedTo = PolymorphicIds.From(contactId, MigrationDbContextTables.MatterPacket),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// Each distinct account id becomes one assignment of the task to that user, with the
			// raw account id as the user id.
			if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
				foreach (var (roleId, roleMode, accountIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToUser.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.AccountId),
				})
					foreach (var accountId in accountIds.Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<TaskEntryAssignedToEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, accountId),
								TaskEntry = { Id = packetId },
								AssignedTo = PolymorphicIds.FromUser(accountId),
							},
						};

						yield return relatedEntityPacket.Create();
					}
		}

		else if (packetType == MigrationDbContextTables.CalendarEntryPacket)
		{
			// Calendar entries are the only main packet that carries a Location, and, like task
			// entries, they have no Kind.
			if (FlagOptions.IsEnabled(Include_CalendarEntry))
			{
				// Both ends of the date range use the same target zone as the communication
				// packet, so equal source values give equal converted dates across packet kinds.
				var outputPacket = new Frame<CalendarEntryPacket>
				{
					Original =
					{
						Status = packetStatus,
						Id = packetId,

						Subject = Input.Subject,
						Description = TextMember.FromHtmlOrText(Input.Description),
						Location = Input.Location,
						Date =
						{
							From = Input.Date_From.WithTimeZone(TimeZone.Value),
							Till = Input.Date_Till.WithTimeZone(TimeZone.Value),
						},
					},
				};

				yield return outputPacket.WithMeta(Input, MetaResolver).Create();
			}

			// This is the same three-row contact expansion as for tasks. A contact appearing in
			// several of the lists gets one related packet per role.
			if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedContact))
				foreach (var (roleId, roleMode, contactIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.To,  RoleMode: CommunicationParticipatingPacketRole.To, KeyIds: Input.TF_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.Cc,  RoleMode: CommunicationParticipatingPacketRole.Cc, KeyIds: Input.CC_ContactId),
					(RoleId: Meta_External_IdRole.Link_ActivityToContact.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<CalendarEntryRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								CalendarEntry = { Id = packetId },
								RelatedTo = PolymorphicIds.FromContact(contactId),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// Matter links for calendar entries are derived from ContactId, exactly as in the
			// other two branches.
			if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
				foreach (var (roleId, contactIds) in new (string RoleId, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToMatter, KeyIds: Input.ContactId),
				})
					foreach (var contactId in contactIds.Select(x => Converter.ResolveToEntityId(x)).Distinct().ToList())
					{
						var relatedEntityPacket = new Frame<CalendarEntryRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, contactId),
								CalendarEntry = { Id = packetId },
								RelatedTo = PolymorphicIds.From(contactId, MigrationDbContextTables.MatterPacket),
							},
						};

						yield return relatedEntityPacket.Create();
					}

			// The only user role here is By, fed from AccountId. Duplicate account ids collapse to
			// one participant.
			if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
				foreach (var (roleId, roleMode, accountIds) in new (string RoleId, CommunicationParticipatingPacketRole RoleMode, ImmutableArray<string> KeyIds)[]
				{
					(RoleId: Meta_External_IdRole.Link_ActivityToUser.By,  RoleMode: CommunicationParticipatingPacketRole.By, KeyIds: Input.AccountId),
				})
					foreach (var accountId in accountIds.Distinct().ToList())
					{
						// The participant type is the user table and its id is the raw account id.
						// Unlike communication participants, no Role is set on this packet.
						var participatingPacket = new Frame<CalendarEntryParticipatingEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(packetId, roleId, accountId),
								CalendarEntry = { Id = packetId },
								Participant = { Type = MigrationDbContextTables.UserPacket, Id = accountId },
							},
						};

						yield return participatingPacket.Create();
					}
		}
	}
}
