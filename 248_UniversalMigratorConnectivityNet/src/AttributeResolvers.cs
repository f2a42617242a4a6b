/*
 * Builds an attribute resolver for one repository by reading attribute definitions and cabinets
 * through the API client's caching layer. Cabinets are filtered to the repository, and optionally
 * to given ids. Attributes are ordered by lookup depth and then name, and split into text and
 * lookup subsets. Each cabinet's attached attribute ids then slice those lists per cabinet.
 * Finally, each cabinet's category, matter and client attribute is picked, with matter resolved
 * before client because client is found through the matter attribute's parent.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeResolvers {
  /// <summary>
  /// Created with no properties set here, so it carries no loaded cabinets or attributes.
  /// </summary>
  public static AttributeResolver None { get; } = new();

  /// <summary>
  /// An empty array becomes null so the other overload keeps every cabinet of the repository
  /// instead of filtering down to none.
  /// </summary>
  public static Task<AttributeResolver> CreateAsync(ApiClient ApiClient, string RepositoryId, params string[] CabinetIds) {
    IEnumerable<string> CabinetIdList = CabinetIds.Length == 0 ? null : CabinetIds.AsEnumerable();
    return CreateAsync(ApiClient, RepositoryId, CabinetIdList);
  }
  /// <summary>
  /// A null cabinet id list means no cabinet filtering; a non-null but empty list leaves no
  /// cabinets.
  /// </summary>
  public static async Task<AttributeResolver> CreateAsync(ApiClient ApiClient, string RepositoryId, IEnumerable<string> CabinetIdList = null) {
    //Primary attribute list
    ImmutableArray<AttributeDefinitionJson> AttributeDefinitions = await ApiClient.Caching.AttributeDefinition.ListAsync(RepositoryId);

    ImmutableList<CabinetJson> Cabinets = await ApiClient.Caching.Cabinet.List.InvokeAsync();
    // The repository id is matched with default ordinal, case-sensitive string equality, unlike
    // the case-insensitive cabinet id matching below.
    Cabinets = Cabinets.Where(x => x.RepositoryId.AsText().Equals(RepositoryId)).ToImmutableList();
    if(CabinetIdList != null) {
      // Requested ids that match no cabinet are silently ignored.
      ImmutableHashSet<string> CabinetIds = CabinetIdList.EmptyIfNull().ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
      Cabinets = Cabinets.Where(x => CabinetIds.Contains(x.Id)).ToImmutableList();
    }
    // Keys compare case-insensitively, so two cabinets whose ids differ only in case make
    // ToImmutableDictionary throw.
    ImmutableDictionary<string, CabinetJson> CabinetsById = Cabinets.ToImmutableDictionary(x => x.Id, StringComparer.InvariantCultureIgnoreCase);

    ImmutableDictionary<long, AttributeDefinitionJson> AttributesById = AttributeDefinitions.ToImmutableDictionary(x => x.Id);
    // Only lookups reachable from a root lookup get a level. In the ordering below, anything
    // absent (text fields, orphaned lookups) sorts as long.MaxValue, so after all leveled lookups,
    // with ties broken by name. For example, Client (level 0) comes before Matter (level 1), which
    // comes before any text attribute.
    ImmutableDictionary<AttributeDefinitionJson, long> LookupAttributesByLevel = DetermineLookupLevel(AttributesById.Values);

    //All Attributes
    ImmutableList<AttributeDefinitionJson> Attributes = AttributesById.Values
      .Select(x => new { Attribute = x, LookupLevel = LookupAttributesByLevel.TryGetValue(x, out var Level) ? Level : long.MaxValue })
      .OrderBy(c => c.LookupLevel).ThenBy(c => c.Attribute.Name)
      .Select(c => c.Attribute)
      .ToImmutableList();

    //Only Text Field Attributes
    ImmutableList<AttributeDefinitionJson> TextAttributes = Attributes.Where(x => x.Type == AttributeDefinitionType.Text).ToImmutableList();
    // Filtered from the sorted list, so text attributes keep the level-then-name order; the same
    // holds for the lookup list.
    ImmutableDictionary<long, AttributeDefinitionJson> TextAttributesById = TextAttributes.ToImmutableDictionary(x => x.Id);

    //Only Lookup Attributes
    ImmutableList<AttributeDefinitionJson> LookupAttributes = Attributes.Where(x => x.IsLookup()).ToImmutableList();
    ImmutableDictionary<long, AttributeDefinitionJson> LookupAttributesById = LookupAttributes.ToImmutableDictionary(x => x.Id);

    //AttributeDefinitionJson all list for each cabinet
    Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinetBuilder = new();

    //AttributeDefinitionJson lookup list for each cabinet
    Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinetBuilder = new();

    //AttributeDefinitionJson text list for each cabinet
    Dictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinetBuilder = new();

    // One cached API call is awaited per cabinet, one after another.
    foreach(var Cabinet in Cabinets) {
      // these are the attributes (with their settings) used in the cabinet.  the id's are foreign keys that point
      //  to the attribute description table (the attribute fields with all parameters filled)
      var AttributeDefinitionIds = await ApiClient.Caching.CabinetAttribute.ListAsync(Cabinet.Id);

      // The full per-cabinet list is filtered from AttributeDefinitions in API order, while the
      // lookup and text lists below come from the sorted lists and keep their order.
      var CabinetAttributes = AttributeDefinitions
        .Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
        .ToImmutableList();

      var CabinetLookupAttributes = LookupAttributes
        .Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
        .ToImmutableList();

      var CabinetTextAttributes = TextAttributes
        .Where(x => AttributeDefinitionIds.ContainsKey(x.Id))
        .ToImmutableList();

      // Keyed by the cabinet objects from Cabinets, which are also the keys the compute methods
      // below iterate.
      AttributesByCabinetBuilder[Cabinet] = CabinetAttributes;
      LookupAttributesByCabinetBuilder[Cabinet] = CabinetLookupAttributes;
      TextAttributesByCabinetBuilder[Cabinet] = CabinetTextAttributes;
    }

    ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> AttributesByCabinet = AttributesByCabinetBuilder.ToImmutableDictionary();
    ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet = LookupAttributesByCabinetBuilder.ToImmutableDictionary();
    ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> TextAttributesByCabinet = TextAttributesByCabinetBuilder.ToImmutableDictionary();

    // Category, matter and client are chosen only from the lookup attributes attached to that
    // cabinet, so a cabinet whose configured attribute is not attached gets no entry.
    ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CategoryAttributesByCabinet = CabinetCategoryAttributes_Compute(LookupAttributesByCabinet);

    ImmutableDictionary<CabinetJson, AttributeDefinitionJson> MatterAttributesByCabinet = CabinetMatterAttributes_Compute(LookupAttributesByCabinet);

    // Needs the matter map first, since each client attribute is the parent lookup of that
    // cabinet's matter attribute.
    ImmutableDictionary<CabinetJson, AttributeDefinitionJson> ClientAttributesByCabinet = CabinetClientAttributes_Compute(LookupAttributesByCabinet, MatterAttributesByCabinet);

    // Distinct collapses an attribute shared by several cabinets; three cabinets using one matter
    // attribute yield one entry.
    ImmutableList<AttributeDefinitionJson> AllCategoryAttributes = CategoryAttributesByCabinet.Values.Distinct().ToImmutableList();
    ImmutableList<AttributeDefinitionJson> AllMatterAttributes = MatterAttributesByCabinet.Values.Distinct().ToImmutableList();
    ImmutableList<AttributeDefinitionJson> AllClientAttributes = ClientAttributesByCabinet.Values.Distinct().ToImmutableList();

    return new AttributeResolver {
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


      CategoryAttributesByCabinet = CategoryAttributesByCabinet,
      MatterAttributesByCabinet = MatterAttributesByCabinet,
      ClientAttributesByCabinet = ClientAttributesByCabinet,
      CategoryAttributes = AllCategoryAttributes,
      MatterAttributes = AllMatterAttributes,
      ClientAttributes = AllClientAttributes
    };
  }

  /// <summary>
  /// A cabinet gets a client only if it has a matter attribute, that attribute has a parent lookup
  /// id, and a lookup with that id is attached to the same cabinet; otherwise the cabinet is left
  /// out.
  /// </summary>
  private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetClientAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet, ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes) {
    Dictionary<CabinetJson, AttributeDefinitionJson> Attributes = new();
    foreach(var (Cabinet, MatterAttribute) in CabinetMatterAttributes) {
      //We have the selected Matter Attribute for this cabinet, now we need to find the cabinet attributes relationship to know what client is for the cabinet.
      if(MatterAttribute.ParentLookupId() is long ParentLookupId && LookupAttributesByCabinet.TryGetValue(Cabinet, out var CabinetAttributes)) {
        // FirstOrDefault yields null when the parent is not attached, so the pattern fails and
        // nothing is stored.
        if(CabinetAttributes.Where(x => x.Id == ParentLookupId).FirstOrDefault() is AttributeDefinitionJson ClientAttribute) {
          Attributes[Cabinet] = ClientAttribute;
        }
      }
    }
    return Attributes.ToImmutableDictionary();
  }
  /// <summary>
  /// Uses the cabinet's WsOrgAttrNum; a null value skips the cabinet, as does an id that is not
  /// among its attached lookups.
  /// </summary>
  private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetCategoryAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet) {
    Dictionary<CabinetJson, AttributeDefinitionJson> Attributes = new();
    foreach(var (Cabinet, Lookups) in LookupAttributesByCabinet) {
      if(Cabinet.WsOrgAttrNum is long AttributeId) {
        if(Lookups.Where(x => x.Id == AttributeId).FirstOrDefault() is AttributeDefinitionJson x) {
          Attributes[Cabinet] = x;
        }
      }
    }
    return Attributes.ToImmutableDictionary();
  }
  private static ImmutableDictionary<CabinetJson, AttributeDefinitionJson> CabinetMatterAttributes_Compute(ImmutableDictionary<CabinetJson, ImmutableList<AttributeDefinitionJson>> LookupAttributesByCabinet) {
    Dictionary<CabinetJson, AttributeDefinitionJson> Attributes = new();
    foreach(var (Cabinet, Lookups) in LookupAttributesByCabinet) {
      // Matches WsAttrNum against the cabinet's attached lookup ids; with no match, the cabinet
      // has no matter attribute and therefore no client attribute either.
      if(Lookups.Where(x => x.Id == Cabinet.WsAttrNum).FirstOrDefault() is AttributeDefinitionJson x) {
        Attributes[Cabinet] = x;
      }
    }
    return Attributes.ToImmutableDictionary();
  }

  /// <summary>
  /// Assigns each lookup a depth, layer by layer. Level 0 holds lookups that are not child lookups,
  /// and level n holds lookups whose parent was placed in any earlier level. For example, Client
  /// has no parent (0), Matter's parent is Client (1), and a child of Matter gets 2. Lookups whose
  /// parent is missing or that sit in a parent cycle are never placed and get no entry.
  /// </summary>
  private static ImmutableDictionary<AttributeDefinitionJson, long> DetermineLookupLevel(IEnumerable<AttributeDefinitionJson> Attributes) {
    Dictionary<AttributeDefinitionJson, long> Result = new();
    List<AttributeDefinitionJson> LookupList = Attributes.Where(x => x.IsLookup()).ToList();
    HashSet<long> FoundIds = new();
    bool Found = true;
    int Level = 0;
    while(Found && LookupList.Count>0){
      // For levels above 0, the parent check uses FoundIds, which accumulates the ids from every
      // earlier level, not just the previous one.
      var Elements = Level==0? LookupList.Where(x=>!x.IsChildLookup()).ToList() : LookupList.Where(x=>x.ParentLookupId() is long id && FoundIds.Contains(id)).ToList();
      foreach(var Element in Elements) {
        Result[Element] = Level;
      }
      FoundIds.Add(Elements.Select(x=>x.Id));
      // Removing placed lookups gives each one exactly one level and shrinks the remaining list
      // every pass.
      LookupList.RemoveAll(x => FoundIds.Contains(x.Id));
      // A pass that places nothing ends the loop, so unplaceable orphans cannot make it spin
      // forever.
      Found = Elements.Count > 0;
      Level++;
    }
    return Result.ToImmutableDictionary();
  }
}
