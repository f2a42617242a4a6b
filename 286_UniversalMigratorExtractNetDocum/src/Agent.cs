/*
 * Converts each queried item into output rows. The sealed two-argument ConvertItemAsync builds an
 * AgentContext from the default API client and user, then streams the rows from the subclass's
 * three-argument override. If either the client or the user is missing, the item yields nothing.
 * Static helpers read custom attribute values from a document and combine them into parent keys
 * and category ids.
 */
namespace UniversalMigrator.Extract.NetDocuments;

internal abstract partial class Agent<TJson, TOptions>
	: QueryExtractorAgent<
		TJson,
		TOptions,
		NoAgentArgs
	>
	where TJson : class
	where TOptions : class
{
	#region Functions

	protected abstract IAsyncEnumerable<object> ConvertItemAsync(
		TJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext
	);

	/// <summary>
	/// Item concurrency is capped by the shared web-request setting rather than by a per-agent
	/// value.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	public static string Serialize<T>(T Input) => ConfiguredJsonSerializers.Default.Serialize(Input);

	protected sealed override async IAsyncEnumerable<object> ConvertItemAsync(
		TJson Input,
		QueryExtractorInputContext InputContext
	)
	{
		// Both the client and the user must be present, otherwise the item is skipped without
		// producing any rows.
		if (ApiClients.DefaultClient is { } defaultClient
			&& ApiClients.DefaultUser is { } defaultUser)
		{
			var agentContext = new AgentContext
			{
				ApiClient = defaultClient,
				User = defaultUser,
			};
			await foreach (object row in ConvertItemAsync(Input, InputContext, agentContext).DefaultAwait())
				yield return row;
		}
	}

	protected string GetViewUrl(
		NevJson Document,
		NevVersionJson? Version = null
	)
	{
		// Defaults to the invalid-URL constant, so a missing default client still returns a
		// string.
		string viewUrl = MigrationsNetDocuments.InvalidDocumentViewUrl;

		if (ApiClients.DefaultClient is { } defaultClient)
		{
			viewUrl = defaultClient.Document.GetViewUrl(Document, Version);
		}

		return viewUrl;
	}

	/// <summary>
	/// The first and second values of each document's result go into matterId and contactId. The
	/// loop stops at the first document where both are non-blank; otherwise the last document's
	/// result is kept. An empty list returns two empty strings.
	/// </summary>
	protected static (string MatterId, string ContactId) GetParent(ImmutableList<NevJson> Inputs, ContactAttributeApiCache ContactAttribute, MatterAttributeApiCache MatterAttribute)
	{
		string matterId = string.Empty;
		string contactId = string.Empty;
		foreach (NevJson input in Inputs)
		{
			(matterId, contactId) = GetParent(input, ContactAttribute, MatterAttribute);

			if (matterId.IsNotBlank() && contactId.IsNotBlank())
				break;
		}
		return new(matterId, contactId);
	}

	protected static (string ParentId, string ParentType) GetParent(NevJson Input, ContactAttributeApiCache ContactAttribute, MatterAttributeApiCache MatterAttribute)
	{
		string contactId = GetContactValue(Input, ContactAttribute);
		string matterId = GetMatterValue(Input, MatterAttribute);
		string parentType = contactId;
		string parentId = matterId;

		// When both values exist, their aggregate becomes the matter candidate and the contact
		// candidate becomes the invalid-URL constant. Candidates are then offered matter first,
		// then contact.
		if (contactId.IsNotBlank() && matterId.IsNotBlank())
		{
			parentId = Frame.AggregateId(parentType, parentId);
			parentType = MigrationsNetDocuments.InvalidDocumentViewUrl;
		}

		(string ParentId, string ParentType) parentKey
			= PolymorphicIds.FirstValidOrBlank(new[]
			{
				(ParentId: parentId, ParentType: MigrationDbContextTables.MatterPacket),
				(ParentId: parentType, ParentType: MigrationDbContextTables.ContactPacket),
			});

		string ParentId = parentKey.ParentId;
		string ParentType = parentKey.ParentType;
		return new(ParentId, ParentType);
	}

	/// <summary>
	/// A null attribute definition or a missing value becomes an empty sequence, so blanks are
	/// filtered out before coalescing.
	/// </summary>
	protected static string GetAttributeValue(NevJson Input, CabinetAttributeDefinitionJson? Attribute)
	{
		var value = Input.CustomAttributes.TryGetValue(Attribute?.Id);

		var sr = value?.Value;
		var srEmp = sr.EmptyIfNull();
		var srEmpWid = srEmp.WhereIsNotBlank();
		return srEmpWid.Coalesce();
	}

	protected static string GetContactValue(NevJson Input, ContactAttributeApiCache ContactAttribute) => GetAttributeValue(Input, ContactAttribute.Value);

	protected static string GetCategoryValue(NevJson Input, Category1AttributeApiCache Category1Attribute) => GetAttributeValue(Input, Category1Attribute.Value);

	protected static string GetParentCategoryValue(NevJson Input, Category2AttributeApiCache Category2Attribute) => GetAttributeValue(Input, Category2Attribute.Value);

	protected static string GetMatterValue(NevJson Input, MatterAttributeApiCache MatterAttribute) => GetAttributeValue(Input, MatterAttribute.Value);

	protected static string GetCommentValue(NevJson Input, CommentAttributeApiCache CommentAttribute) => GetAttributeValue(Input, CommentAttribute.Value);

	protected static string GetCategoryId(NevJson Input, Category1AttributeApiCache CategoryAttribute, Category2AttributeApiCache Category2Attribute)
	{
		string tag = string.Empty;
		string categoryValue = GetCategoryValue(Input, CategoryAttribute);
		string parentValue = GetParentCategoryValue(Input, Category2Attribute);

		// With a parent value, the tag aggregates the category value with it. A blank category
		// falls back to NullParentCategoryKey, for example AggregateId(NullParentCategoryKey, P).
		// Without a parent value, the category value alone is the tag.
		if (parentValue.IsNotBlank())
		{
			string categoryName = new string[]
			{
				categoryValue,
				NullParentCategoryKey,
			}
			.WhereIsNotBlank()
			.Coalesce();

			tag = Frame.AggregateId(categoryName, parentValue);
		}
		else
		{
			tag = categoryValue;
		}
		return tag;
	}

	#endregion
}
