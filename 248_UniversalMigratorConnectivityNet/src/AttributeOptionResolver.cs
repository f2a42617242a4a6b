/*
 * Builds, for one repository, an immutable index of cabinets, attribute definitions and lookup
 * options fetched through ApiClient, and answers questions against it. CreateAsync loads
 * definitions and cabinets, ranks lookup attributes by their depth in the parent chain, pulls each
 * attribute's picklist options and files them by attribute, parent key and option key; the
 * per-cabinet client, matter and category attributes are derived last. ResolveLookups turns raw
 * custom attribute values into options and relies on that depth order so that a parent is resolved
 * before its children. EnumerateValues walks an option up through its parent lookups, and the Find
 * methods choose an attribute by provided names, detected defaults or default names, optionally
 * within one cabinet.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.NetDocuments.ApiJson.NetDocuments;
using static UniversalMigrator.Connectivity.NetDocuments.AttributeNames;


namespace UniversalMigrator.Connectivity.NetDocuments;


/// <summary>
/// Every collection property is immutable and init-only, so the indexes built by CreateAsync do not
/// change afterwards; the parameterless constructor leaves all collections empty and RepositoryId
/// at default!.
/// </summary>
public class AttributeOptionResolver : DisplayClass
{
	/// <summary>
	/// A resolver that knows no cabinets, attributes or options (AttributeOptionResolvers.Empty).
	/// </summary>
	[SetsRequiredMembers]
	public AttributeOptionResolver()
	{
	}

	/// <summary>
	/// Repository the resolver was built for; CreateAsync keeps only cabinets whose RepositoryId
	/// matches it.
	/// </summary>
	public required string RepositoryId { get; init; } = default!;


	/// <summary>
	/// Appends RepositoryId to the base debugger display data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(RepositoryId);
	}


	
	/// <summary>
	/// Cabinets of RepositoryId, narrowed to CabinetIdList when one was given; CabinetsById indexes
	/// the same cabinets by Id, ignoring case.
	/// </summary>
	public required ImmutableList<CabinetJson> Cabinets { get; init; } = ImmutableList<CabinetJson>.Empty;
	public required ImmutableDictionary<string, CabinetJson> CabinetsById { get; init; } = ImmutableDictionary<string, CabinetJson>.Empty;

	/// <summary>
	/// Holds every definition that the cabinet's attribute list contains, kept in the order of the
	/// source definitions rather than the level-and-name order of Attributes; FindAttribute returns
	/// the first match in this order when a cabinet is given.
	/// </summary>
	public required ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinet { get; init; } = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;
	

	/// <summary>
	/// Sorted by lookup level, then by Name; attributes without a level (text attributes, and
	/// lookups not reachable from a top-level lookup) sort last with long.MaxValue. TextAttributes
	/// and LookupAttributes are filtered from this list and keep its order.
	/// </summary>
	public required ImmutableList<AttributeDefinitionJson> Attributes { get; init; } = ImmutableList<AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<long, AttributeDefinitionJson> AttributesById { get; init; } = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;

	public required ImmutableList<AttributeDefinitionJson> TextAttributes { get; init; } = ImmutableList<AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<long, AttributeDefinitionJson> TextAttributesById { get; init; } = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinet { get; init; } = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;

	public required ImmutableList<AttributeDefinitionJson> LookupAttributes { get; init; } = ImmutableList<AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<long, AttributeDefinitionJson> LookupAttributesById { get; init; } = ImmutableDictionary<long, AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet { get; init; } = ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>>.Empty;
	/// <summary>
	/// Depth in the parent chain as computed by DetermineLookupLevel: 0 for lookups that are not
	/// child lookups, 1 for their children, and so on.
	/// </summary>
	public required ImmutableDictionary<AttributeDefinitionJson, long> LookupAttributesByLevel { get; init; } = ImmutableDictionary<AttributeDefinitionJson, long>.Empty;

	/// <summary>
	/// Per-cabinet lookup attributes chosen by CreateAsync; the client attribute is the parent
	/// lookup of the cabinet's matter attribute, and cabinets where no match is found have no
	/// entry.
	/// </summary>
	public required ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetClientAttributes { get; init; } = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes { get; init; } = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;
	public required ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetCategoryAttributes { get; init; } = ImmutableDictionary<CabinetJson, AttributeDefinitionJson>.Empty;


	/// <summary>
	/// Root options from each attribute's picklist query; every attribute in Attributes gets an
	/// entry, empty when no query exists. OptionsByAttributeId holds the same lists under the raw
	/// id and under NormalizeIdLower of the attribute.
	/// </summary>
	public required ImmutableDictionary<AttributeDefinitionJson, ImmutableList<AttributeOptionJson>> OptionsByAttribute { get; init; } = ImmutableDictionary<AttributeDefinitionJson, ImmutableList<AttributeOptionJson>>.Empty;
	public required ImmutableDictionary<long, ImmutableList<AttributeOptionJson>> OptionsByAttributeId { get; init; } = ImmutableDictionary<long, ImmutableList<AttributeOptionJson>>.Empty;
	/// <summary>
	/// Options keyed by attribute, parent key and option Key. A lookup returns a collection, and
	/// callers accept the result only when it holds exactly one option.
	/// </summary>
	public required TreeTable<(AttributeDefinitionJson Attribute, string Parent, string ChildKey, AttributeOptionJson), AttributeDefinitionJson, string, string, AttributeOptionJson> OptionsByAttributeParentKeyChildKey { get; init; } = new();



	/// <summary>
	/// Must resolve all lookups that are multi-valued in sequence (i.e. order is important).
	/// Failure to do so leads to inconsistent results between value exports and lookup exports.
	/// </summary>
	public Dictionary<AttributeDefinitionJson, AttributeOptionJson> ResolveLookups(IEnumerable<SearchResultCustomAttributeValueJson> CustomAttributes)
	{
		// Converts search-result values to NevCustomAttributeValueJson and delegates to the
		// overload that does the resolving.
		ImmutableList<NevCustomAttributeValueJson> tmpCustomAttributes = CustomAttributes.ToContainerItemCustomAttributeValueJson();

		return ResolveLookups(tmpCustomAttributes);
	}


	/// <summary>
	/// Builds one resolver per repository found among the listed cabinets, one after another.
	/// Repository ids are deduplicated ignoring case with the first spelling kept, and the returned
	/// dictionary is also looked up ignoring case.
	/// </summary>
	public static async Task<ImmutableDictionary<string, AttributeOptionResolver>> CreateAsync(ApiClient ApiClient)
	{
		List<string> RepositoryIds = (await ApiClient.Cabinet.ListAsync())
			.Select(x => x.RepositoryId)
			.Distinct(StringComparer.InvariantCultureIgnoreCase)
			.ToList();

		Dictionary<string, AttributeOptionResolver> tret = [];
		foreach ( string Repository in RepositoryIds )
		{
			AttributeOptionResolver Resolver = await CreateAsync(ApiClient, Repository);
			tret[Repository] = Resolver;
		}

		return tret.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
	}


	/// <summary>
	/// When AttributeDefinitionList is null, the definitions are fetched for RepositoryId; a
	/// non-null list, even an empty one, is used as given. CabinetIdList, when not null, narrows
	/// the cabinets by Id ignoring case, so an empty list leaves none. Duplicate cabinet ids or
	/// definition ids make the ToImmutableDictionary calls throw.
	/// </summary>
	public static async Task<AttributeOptionResolver> CreateAsync(ApiClient ApiClient, string RepositoryId, IEnumerable<string>? CabinetIdList = null, IEnumerable<AttributeDefinitionJson>? AttributeDefinitionList = null)
	{
		ImmutableArray<AttributeDefinitionJson> AttributeDefinitions = AttributeDefinitionList.EmptyIfNull().ToImmutableArray();
		if ( AttributeDefinitionList == null )
		{
			AttributeDefinitions = await ApiClient.AttributeDefinition.ListAsync(RepositoryId);
		}
		ImmutableList<CabinetJson> Cabinets = await ApiClient.Caching.Cabinet.List.InvokeAsync();
		// Cabinets come from the cached list and are filtered to RepositoryId here rather than
		// requested per repository.
		Cabinets = Cabinets.Where(x=> x.RepositoryId.AsText().Equals(RepositoryId))
			.ToImmutableList();
		if ( CabinetIdList != null )
		{
			ImmutableHashSet<string> CabinetIds = CabinetIdList.EmptyIfNull().ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
			Cabinets = Cabinets.Where(x => CabinetIds.Contains(x.Id))
				.ToImmutableList();
		}

		ImmutableDictionary<string, CabinetJson> CabinetsById = Cabinets
			.ToImmutableDictionary(x => x.Id, StringComparer.InvariantCultureIgnoreCase);

		ImmutableDictionary<long, AttributeDefinitionJson> AttributesById = AttributeDefinitions
			.ToImmutableDictionary(x => x.Id);
		// Levels must exist before sorting. For example, Client at level 0, Matter (parent Client)
		// at level 1 and a text attribute at long.MaxValue give the order Client, Matter, text.
		ImmutableDictionary<AttributeDefinitionJson, long> LookupAttributesByLevel = DetermineLookupLevel(AttributesById.Values);
		ImmutableList<AttributeDefinitionJson> Attributes = AttributesById.Values
			.Select(x => new {x, MyLookupLevel = LookupAttributesByLevel.TryGetValue(x, out var Level) ? Level : long.MaxValue})
			.OrderBy(c=> c.MyLookupLevel)
			.ThenBy(c=> c.x.Name)
			.Select(c=> c.x)
			.ToImmutableList();
		ImmutableList<AttributeDefinitionJson> TextAttributes = Attributes
			.Where(x => x.Type == AttributeDefinitionType.Text)
			.ToImmutableList();
		ImmutableDictionary<long, AttributeDefinitionJson> TextAttributesById = TextAttributes
			.ToImmutableDictionary(x => x.Id);

		// Keeps the level order of Attributes, which ResolveLookups needs so that each parent
		// lookup is visited before its children.
		ImmutableList<AttributeDefinitionJson> LookupAttributes = Attributes
			.Where(x => x.IsLookup())
			.ToImmutableList();
		ImmutableDictionary<long, AttributeDefinitionJson> LookupAttributesById = LookupAttributes
			.ToImmutableDictionary(x => x.Id);

		Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinetBuilder = [];
		Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinetBuilder = [];
		Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinetBuilder = [];

		foreach ( CabinetJson Cabinet in Cabinets )
		{
			// The cached cabinet attribute list is keyed by attribute id; only its keys are used,
			// to decide which definitions belong to the cabinet.
			ImmutableDictionary<long, CabinetAttributeDefinitionJson> AttributeDefinitionIds = await ApiClient.Caching.CabinetAttribute.ListAsync(Cabinet.Id);
			
			ImmutableList<AttributeDefinitionJson> MyAttributes = AttributeDefinitions
				.Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
				.ToImmutableList();
			ImmutableList<AttributeDefinitionJson> MyLookupAttributes = LookupAttributes
				.Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
				.ToImmutableList();
			ImmutableList<AttributeDefinitionJson> MyTextAttributes = TextAttributes
				.Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
				.ToImmutableList();

			AttributesByCabinetBuilder[Cabinet] = MyAttributes;
			LookupAttributesByCabinetBuilder[Cabinet] = MyLookupAttributes;
			TextAttributesByCabinetBuilder[Cabinet] = MyTextAttributes;
		}
		ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinet = AttributesByCabinetBuilder.ToImmutableDictionary();
		ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet = LookupAttributesByCabinetBuilder.ToImmutableDictionary();
		ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinet = TextAttributesByCabinetBuilder.ToImmutableDictionary();

		Dictionary<AttributeDefinitionJson, ImmutableList<AttributeOptionJson>> OptionsByAttributeBuilder = [];
		Dictionary<long, ImmutableList<AttributeOptionJson>> OptionsByAttributeIdBuilder = [];
		foreach ( AttributeDefinitionJson Attribute in Attributes )
		{
			AttributeOptionListRequest? LookupRequests = AttributeOptionListRequests.FromProfileAttribute(Attribute, RepositoryId);
			// Options are fetched one attribute at a time; attributes for which TryGetQuery yields
			// no query keep an empty list.
			ImmutableList<AttributeOptionJson> MyRootOptions = ImmutableList<AttributeOptionJson>.Empty;
			if ( ApiClient.AttributePicklist.TryGetQuery(RepositoryId, Attribute) is { } x )
			{
				MyRootOptions = (await x.ToListAsync())
					.ToImmutableList();
			}
			OptionsByAttributeBuilder[Attribute] = MyRootOptions;
			OptionsByAttributeIdBuilder[Attribute.Id] = MyRootOptions;
			// The same list is also stored under the id form produced by NormalizeIdLower, so
			// lookups by either id form find it; when both forms are equal, the second write
			// repeats the first.
			OptionsByAttributeIdBuilder[UniversalMigrator.Connectivity.NetDocuments.AttributeDefinitions.NormalizeIdLower(Attribute)] = MyRootOptions;
		}

		// Flattens every (attribute, option) pair into a row filed by attribute, parent and Key.
		// The parent stored here is what later lookups must pass: ResolveLookups uses
		// AttributeOptionJsonExtensions.NullString for top-level lookups and the resolved parent
		// option's Key for child lookups.
		TreeTable<(AttributeDefinitionJson Att, string Parent, string Key, AttributeOptionJson Opt), AttributeDefinitionJson, string, string, AttributeOptionJson> OptionsByAttributeParentKeyChildKey = OptionsByAttributeBuilder
			.SelectMany(x => x.Value, (x, y) => (Att: x.Key, Parent: y.Parent.Coalesce([]), Key: y.Key, Opt: y))
			.ToList()
			.ToTreeTable(x => x.Att, x => x.Parent, x => x.Key, x=> x.Opt);

		// Matter attributes must be computed before client attributes, because each cabinet's
		// client attribute is the parent lookup of its matter attribute.
		ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetCategoryAttributes = CabinetCategoryAttributes_Compute(LookupAttributesByCabinet);
		ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes = CabinetMatterAttributes_Compute(LookupAttributesByCabinet);
		ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetClientAttributes = CabinetClientAttributes_Compute(LookupAttributesByCabinet, CabinetMatterAttributes);

		AttributeOptionResolver tret =new AttributeOptionResolver()
		{
			RepositoryId = RepositoryId,
			Cabinets = Cabinets,
			CabinetsById = CabinetsById,
			Attributes = Attributes,
			AttributesById = AttributesById,
			AttributesByCabinet = AttributesByCabinet,
			TextAttributes = TextAttributes,
			TextAttributesById = TextAttributesById,
			TextAttributesByCabinet = TextAttributesByCabinet,
			LookupAttributes = LookupAttributes,
			LookupAttributesById = LookupAttributesById,
			LookupAttributesByCabinet = LookupAttributesByCabinet,
			LookupAttributesByLevel = LookupAttributesByLevel,
			OptionsByAttribute = OptionsByAttributeBuilder.ToImmutableDictionary(),
			OptionsByAttributeId = OptionsByAttributeIdBuilder.ToImmutableDictionary(),
			OptionsByAttributeParentKeyChildKey = OptionsByAttributeParentKeyChildKey,
			CabinetCategoryAttributes = CabinetCategoryAttributes,
			CabinetMatterAttributes = CabinetMatterAttributes,
			CabinetClientAttributes = CabinetClientAttributes,
		};
		return tret;
	}

	/// <summary>
	/// For each cabinet with a matter attribute, picks the lookup attribute whose Id equals the
	/// matter attribute's ParentLookupId, searching only that cabinet's lookup attributes. A
	/// missing parent id, or a parent outside the cabinet, yields no entry.
	/// </summary>
	private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetClientAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet, ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes)
	{
		Dictionary<CabinetJson, AttributeDefinitionJson> LkClientByCabinet = [];

		foreach ( var (Cabinet, Attribute) in CabinetMatterAttributes )
		{
			if ( Attribute.ParentLookupId() is { } ParentLookupId )
			{
				if ( LookupAttributesByCabinet.TryGetValue(Cabinet, out var AttributeList) )
				{
					if ( AttributeList.Where(x => x.Id == ParentLookupId).FirstOrDefault() is { } MyAttribute )
					{
						LkClientByCabinet[Cabinet] = MyAttribute;
					}
				}
			}
		}
		return LkClientByCabinet.ToImmutableDictionary();
	}

	/// <summary>
	/// Maps each cabinet to the lookup attribute whose Id equals the cabinet's WsOrgAttrNum.
	/// Cabinets without that number, or whose number matches none of their lookup attributes, are
	/// left out.
	/// </summary>
	private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetCategoryAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet)
	{
		Dictionary<CabinetJson, AttributeDefinitionJson> LkCategoryByCabinet = [];
		foreach ( var (Cabinet, AttributeList) in LookupAttributesByCabinet )
		{
			if ( Cabinet.WsOrgAttrNum is { } AttributeId )
			{
				if ( AttributeList.Where(x => x.Id == AttributeId).FirstOrDefault() is { } MyAttribute )
				{
					LkCategoryByCabinet[Cabinet] = MyAttribute;
				}
			}
		}
		return LkCategoryByCabinet.ToImmutableDictionary();
	}

	/// <summary>
	/// Works like the category computation, but is driven by the cabinet's WsAttrNum.
	/// </summary>
	private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet)
	{
		Dictionary<CabinetJson, AttributeDefinitionJson> LkMatterByCabinet = [];
		foreach ( var (Cabinet, AttributeList) in LookupAttributesByCabinet )
		{
			if ( Cabinet.WsAttrNum is { } AttributeId )
			{
				if ( AttributeList.Where(x => x.Id == AttributeId).FirstOrDefault() is { } MyAttribute )
				{
					LkMatterByCabinet[Cabinet] = MyAttribute;
				}
			}
		}

		return LkMatterByCabinet.ToImmutableDictionary();
	}
	

	/// <summary>
	/// Matches each lookup attribute's single value to one option and returns the pairs that
	/// resolved. Values are indexed by attribute id, and ToDictionary throws if the same id appears
	/// twice. Attributes with no value, more than one value, a blank value, or zero or several
	/// matching options are left out of the result.
	/// </summary>
	public Dictionary<AttributeDefinitionJson, AttributeOptionJson> ResolveLookups(IEnumerable<NevCustomAttributeValueJson> CustomAttributes)
	{
		Dictionary<AttributeDefinitionJson, AttributeOptionJson> tret = [];
		Dictionary<long, ImmutableArray<string>> CustomAttributeValueById = CustomAttributes.ToDictionary(x => x.Id, x => x.Value);

		// LookupAttributes is in level order, so when a child is reached, its parent has already
		// had its chance to be resolved into tret.
		foreach ( AttributeDefinitionJson LookupAttribute in LookupAttributes )
		{
			if ( LookupAttribute.IsChildLookup() == false )
			{
				// The OptionsByAttribute lookup acts only as a presence check; the matching itself
				// is done in the tree table.
				if ( OptionsByAttribute.TryGetValue(LookupAttribute, out ImmutableList<AttributeOptionJson>? MyOptions)
					&& CustomAttributeValueById.TryGetValue(LookupAttribute.Id, out ImmutableArray<string> Values)
					&& Values.Length == 1 )
				{
					string Value = Values.Coalesce();
					if ( Value != null && Value.IsNotBlank() )
					{
						// Top-level options are filed under the NullString parent; for example, a
						// Client value "ACME" matches the single option with Key "ACME" and no
						// parent.
						if ( OptionsByAttributeParentKeyChildKey.TryGetValue(LookupAttribute, AttributeOptionJsonExtensions.NullString, Value) is { } o1 && o1.Count == 1 )
						{
							if ( o1.FirstOrDefault() is { } ParentOption )
							{
								tret[LookupAttribute] = ParentOption;
							}
						}
					}
				}
			}
			else
			{
				// A child resolves only if its parent attribute resolved earlier in this loop. Its
				// value is then searched among options whose parent is the parent option's Key,
				// for example Matter value "001" under Client option "ACME". An unresolved parent
				// leaves all its descendants unresolved.
				if ( AttributesById.TryGetValue(LookupAttribute.ParentLookupId()) is { } ParentAttribute
					&& tret.TryGetValue(ParentAttribute, out AttributeOptionJson ParentOption) && ParentOption != null
					&& OptionsByAttribute.TryGetValue(LookupAttribute, out ImmutableList<AttributeOptionJson>? MyOptions)
					&& CustomAttributeValueById.TryGetValue(LookupAttribute.Id, out ImmutableArray<string> Values)
					&& Values.Length == 1 )
				{
					string Value = Values.Coalesce();
					if ( Value != null && Value.IsNotBlank() )
					{
						if ( OptionsByAttributeParentKeyChildKey.TryGetValue(LookupAttribute, ParentOption.Key, Value) is { } o1 && o1.Count == 1 )
						{
							if ( o1.FirstOrDefault() is { } MyOption )
							{
								tret[LookupAttribute] = MyOption;
							}
						}
					}
				}
			}
		}

		return tret;
	}


	/// <summary>
	/// Assigns levels breadth-first. Pass 0 takes lookups that are not child lookups, and each
	/// later pass takes the remaining lookups whose ParentLookupId was placed in an earlier pass.
	/// For example, Client gets 0, Matter (parent Client) gets 1 and SubMatter (parent Matter) gets
	/// 2, while a lookup whose parent is never placed gets no level.
	/// </summary>
	static ImmutableDictionary<AttributeDefinitionJson, long> DetermineLookupLevel(IEnumerable<AttributeDefinitionJson> Attributes)
	{
		Dictionary<AttributeDefinitionJson, long> tret = [];
		List<AttributeDefinitionJson> MyAttributes = Attributes
			.Where(x => x.IsLookup())
			.ToList();

		HashSet<long> FoundIds = new HashSet<long>();
		bool HasMore = true;

		long CurrentLevel = 0;
		while ( HasMore && MyAttributes.Count > 0 )
		{
			List<AttributeDefinitionJson> MyAttrs = CurrentLevel == 0 ? 
				MyAttributes.Where(x => x.IsChildLookup() == false).ToList()
				: MyAttributes.Where(x => (x.ParentLookupId() is { } ParentLookupId) && FoundIds.Contains(ParentLookupId)).ToList();

			foreach ( AttributeDefinitionJson Attr in MyAttrs )
			{
				tret[Attr] = CurrentLevel;
			}

			FoundIds.Add(MyAttrs.Select(x => x.Id));
			// Removing placed attributes gives each one exactly one level: that of the first pass
			// that reaches it.
			MyAttributes.RemoveAll(x => FoundIds.Contains(x.Id));
			// An empty pass leaves FoundIds unchanged, so every later pass would also be empty;
			// the loop stops here, or earlier once no attributes remain.
			HasMore = MyAttrs.Count > 0;
			CurrentLevel++;
		}

		return tret.ToImmutableDictionary();
	}


	/// <summary>
	/// Enumerates the options of the indicated attribute definition.  Each list starts with the option itself,
	/// followed by the matching options of its parent lookups.
	/// </summary>
	public IEnumerable<List<AttributeOptionJson>> EnumerateValues(long AttributeDefinitionId)
	{
		// The incoming id is normalized with NormalizeIdUpper before both lookups; an id with no
		// definition or no option list yields nothing. As an iterator, the method does no work
		// until it is enumerated.
		AttributeDefinitionId = AttributeDefinitions.NormalizeIdUpper(AttributeDefinitionId);

		if ( AttributesById.TryGetValue(AttributeDefinitionId, out AttributeDefinitionJson? RootAttribute) )
		{
			if ( OptionsByAttributeId.TryGetValue(AttributeDefinitionId, out ImmutableList<AttributeOptionJson>? RootOptions) )
			{
				foreach ( AttributeOptionJson RootOption in RootOptions )
				{
					List<AttributeOptionJson> MyOptions = [RootOption];

					AttributeOptionJson MyOption = RootOption;
					AttributeDefinitionJson MyDefinition = RootAttribute;
					// Walks up one parent per step and stops when the current definition has no
					// ParentLookupId or the current option has no Parent. The parent option is
					// searched under the NullString parent with the option's Parent as Key, and is
					// added only when exactly one option matches.
					while ( true )
					{
						if ( MyDefinition.ParentLookupId() is not { } ParentLookupId )
						{
							break;
						}
						if ( MyOption.Parent is not { } ParentKey )
						{
							break;
						}
						AttributeDefinitionJson? ParentDefinition = AttributesById.TryGetValue(ParentLookupId);
						if ( ParentDefinition != null && OptionsByAttributeId.TryGetValue(ParentLookupId, out ImmutableList<AttributeOptionJson>? x)
							 && OptionsByAttributeParentKeyChildKey.TryGetValue(ParentDefinition, AttributeOptionJsonExtensions.NullString, ParentKey) is { } y && y.Count == 1
							 && y.FirstOrDefault() is { } ParentOption )
						{
							MyOptions.Add(ParentOption);
							MyOption = ParentOption;
						}
						MyDefinition = ParentDefinition;
					}

					yield return MyOptions;
				}
			}
		}
	}


	public IEnumerable<List<AttributeOptionJson>> EnumerateValues(AttributeDefinitionJson Definition)
	{
		// Goes through the id overload, so the same id normalization applies.
		return EnumerateValues(Definition.Id);
	}


	public AttributeDefinitionJson? FindClientAttribute(ImmutableList<string> ProvidedNames, string? CabinetId = null)
	{
		// Client, matter and category searches use the lookup attributes, take the per-cabinet
		// detected attributes as defaults, and use the name lists from AttributeNames as default
		// names.
		return FindLookupAttribute(ProvidedNames, () => CabinetClientAttributes.Values, ClientList, CabinetId);
	}
	public AttributeDefinitionJson? FindMatterAttribute(ImmutableList<string> ProvidedNames, string? CabinetId = null)
	{
		return FindLookupAttribute(ProvidedNames, () => CabinetMatterAttributes.Values, MatterList, CabinetId);
	}
	public AttributeDefinitionJson? FindCategoryAttribute(ImmutableList<string> ProvidedNames, string? CabinetId = null)
	{
		return FindLookupAttribute(ProvidedNames, () => CabinetCategoryAttributes.Values, CategoryList, CabinetId);
	}

	public AttributeDefinitionJson? FindLegacyIdAttribute(ImmutableList<string> ProvidedNames, string? CabinetId = null)
	{
		// Searches text attributes, using all text attributes as defaults and LegacyIdList as
		// default names.
		return FindTextAttribute(ProvidedNames, () => this.TextAttributes, LegacyIdList, CabinetId);
	}


	public AttributeDefinitionJson? FindTextAttribute(ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null)
	{
		return FindAttribute(this.TextAttributes, ProvidedNames, DefaultValues, DefaultNames, CabinetId);
	}

	public AttributeDefinitionJson? FindLookupAttribute(ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null)
	{
		return FindAttribute(this.LookupAttributes, ProvidedNames, DefaultValues, DefaultNames, CabinetId);
	}


	/// <summary>
	/// Resolves an attribute in three steps, each limited to AllAttributes and to the scope. When
	/// ProvidedNames is not empty, it returns the first attribute whose Name equals a provided
	/// name, even if none matches, so defaults are not tried. Otherwise it takes the first default
	/// value in scope, and failing that, the first attribute named in DefaultNames.
	/// </summary>
	public AttributeDefinitionJson? FindAttribute(ImmutableList<AttributeDefinitionJson> AllAttributes, ImmutableList<string> ProvidedNames, Func<IEnumerable<AttributeDefinitionJson>> DefaultValues, ImmutableList<string> DefaultNames, string? CabinetId = null)
	{
		AttributeDefinitionJson? tret = null;
		ImmutableList<AttributeDefinitionJson> MyAttributes = AllAttributes;

		// With a CabinetId, the scope is that cabinet's attributes in AttributesByCabinet order;
		// an unknown cabinet gives an empty scope and therefore a null result. Without a
		// CabinetId, the scope is AllAttributes.
		if ( CabinetId != null )
		{
			string MyCabinetId = CabinetId;
			CabinetJson? MyCabinet = CabinetsById.TryGetValue(MyCabinetId);
			ImmutableList<AttributeDefinitionJson>? x = AttributesByCabinet.TryGetValue(MyCabinet);
			x ??= [];

			MyAttributes = x;
		}

		if ( ProvidedNames != null )
		{
			ImmutableList<string> ProvidedStrings = ProvidedNames;
			if ( ProvidedStrings.IsEmpty == false )
			{
				// For example, FindMatterAttribute(["Matter"], "C1") returns the first lookup
				// attribute of cabinet C1 named "Matter", or null.
				tret = MyAttributes
					.Where(x => AllAttributes.Contains(x))
					.Where(x => ProvidedNames.Any(y => y.AsText().Equals(x.Name)))
					.FirstOrDefault();
				return tret;
			}
		}
		if ( tret == null )
		{
			// DefaultValues is invoked only here, after provided names were absent or empty; its
			// result keeps its own order, not the scope's.
			tret = DefaultValues()
				.Where(x => AllAttributes.Contains(x))
				.Where(x => MyAttributes.Contains(x))
				.FirstOrDefault();
		}

		if ( tret == null )
		{
			tret = MyAttributes
				.Where(x => AllAttributes.Contains(x))
				.Where(x => DefaultNames.Any(y => y.AsText().Equals(x.Name)))
				.FirstOrDefault();
		}

		return tret;
	}
}
