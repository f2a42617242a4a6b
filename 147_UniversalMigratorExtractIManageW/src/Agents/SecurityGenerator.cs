/*
 * Fetches the security settings of one source object once and emits SecurityPacket frames for
 * every id in My_Ids, so several target items share one fetch. A failed fetch is captured rather
 * than thrown. For each id, exception frames come first, then permission frames. With Security
 * null after a failure, no permission frames are produced.
 */
namespace UniversalMigrator.Extract.IManageWork.Agents;

class SecurityGenerator : DisplayClass
{
	public required long Source_Customer_Id
	{
		get;
		init;
	}

	public required string Source_Library_Id
	{
		get;
		init;
	}

	public required string Source_Object_Id
	{
		get;
		init;
	}

	public required WsType Source_Object_Type
	{
		get;
		init;
	}

	public required ImmutableArray<string> My_Ids
	{
		get;
		init;
	}

	public required string My_Type
	{
		get;
		init;
	}

	public required ApiClient ApiClient
	{
		get;
		init;
	}

	public async IAsyncEnumerable<object?> GenerateAsync()
	{
		SecurityJson? Security;
		Exception? Exception;
		try
		{
			Security = await ApiClient.Security.GetAsync(Source_Customer_Id, Source_Library_Id, Source_Object_Id, Source_Object_Type).DefaultAwait();
			Exception = null;
		}
		catch (Exception ex)
		{
			// The exception is kept and reported below as packets instead of ending the
			// enumeration.
			ex.Ignore();
			Security = null;
			Exception = ex;
		}

		// This loop runs in full before the permission loop, so every id's exception packets
		// precede all of its permission packets.
		foreach (var My_Id in My_Ids)
		{
			foreach (var Packet in Frame.FromExceptions(Exception, My_Id, My_Type))
			{
				yield return Packet;
			}
		}
		foreach (var My_Id in My_Ids)
		{
			// Display orders 1 and 2 put the default and inherited-default entries ahead of the
			// access entries, which start at 10.
			if (Security?.Default_Security is { } Default_Security)
			{
				yield return new Frame<SecurityPacket>()
				{
					Original =
						{
							Id = Frame.AggregateId(My_Id, My_Type, IManageWork.ItemTypes.Security),
							DisplayOrder = 1,
							Permission =
							{
								Value = $"{Default_Security}",
								Name = Permissions.Default_Security,
							},
							Parent = PolymorphicIds.From(My_Id, My_Type),
						},
					Source =
					{
						Content = AgentHelpers.Serialize(Security),
					},
				}.Create();
			}

			if (Security?.Inherited_Default_Security is { } Inherited_Default_Security)
			{
				yield return new Frame<SecurityPacket>()
				{
					Original =
						{
							Id = Frame.AggregateId(My_Id, My_Type, IManageWork.ItemTypes.Inherited),
							DisplayOrder = 2,
							Permission =
							{
								Value = $"{Inherited_Default_Security}",
								Name = Permissions.Inherited_Default_Security,
							},
							Parent = PolymorphicIds.From(My_Id, My_Type),
						},
					Source =
					{
						Content = AgentHelpers.Serialize(Security),
					},
				}.Create();
			}

			// A null Security or Data yields no access frames. Index gives each entry a distinct
			// aggregate id suffix and display order, so the third entry (Index 2) gets suffix "2"
			// and DisplayOrder 12.
			foreach (var (Index, Security_Item) in (Security?.Data).EmptyIfNull().WithIndexes())
			{
				// Entries that are neither a user nor a user group keep the empty-GUID string for
				// both participant id and type.
				var Participant_Id = Guid.Empty.ToString();
				var Participant_Type = Guid.Empty.ToString();
				if (Security_Item.Type == UserOrGroup.User)
				{
					Participant_Type = MigrationDbContextTables.UserPacket;
					Participant_Id = Security_Item.Id.GetUserId();
				}
				else if (Security_Item.Type == UserOrGroup.UserGroup)
				{
					Participant_Type = MigrationDbContextTables.UserCategoryPacket;
					Participant_Id = Security_Item.Id.GetLibraryGroupId();
				}
				yield return new Frame<SecurityPacket>()
				{
					Original =
						{
							Id = Frame.AggregateId(My_Id, My_Type, IManageWork.ItemTypes.Access, $"{Index}"),
							DisplayOrder = 10 + Index,
							Permission =
							{
								Value = $"{Security_Item.Access_Level}",
								Name = Permissions.Access_Level,
							},
							Parent = PolymorphicIds.From(My_Id, My_Type),
							Participant = PolymorphicIds.From(Participant_Id, Participant_Type),
						},
					Source =
					{
						Content = AgentHelpers.Serialize(Security_Item),
					},
				}.Create();
			}
		}
	}
}
