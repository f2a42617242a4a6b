/*
 * Recognises known class-model names inside free text and maps some of them to and from legacy
 * types. Parse picks the longest name found in the input and folds an alias spelling into its
 * canonical form. The static constructor builds frozen lookups in both directions from one list of
 * six pairs, which lets Parse<T> name a mapped type.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Jalravel.Xml;

public static partial class SqlClassModels
{
    public const string BusinessTypeContext = "BUSINESSTYPECONTEXT";
    public const string ContactContext = "CONTACTCONTEXT";
    public const string ContactContext_OTHER = "CONTACT CONTEXT";
    public const string ConveyancingAdjustmentItem = "CONVEYANCINGADJUSTMENTITEM";
    public const string ConveyancingAuthority = "CONVEYANCINGAUTHORITY";
    public const string ConveyancingMortgagee = "CONVEYANCINGMORTGAGEE";
    public const string ConveyancingPropertyLot = "CONVEYANCINGPROPERTYLOT";
    public const string ConveyancingSettlementCheque = "CONVEYANCINGSETTLEMENTCHEQUE";
    public const string Division = "DIVISION";
    public const string Entity = "ENTITY";
    public const string EntityContext = "ENTITY CONTEXT";
    public const string EntityPhoneAddress = "ENTITYPHONE";
    public const string EntityPostalAddress = "ENTITYADDRESS";
    public const string FamilyLawChild = "FAMILYLAWCHILD";
    public const string InsuranceRespondent = "INSURANCERESPONDENT";
    public const string KeyDate = "KEYDATE";
    public const string Party = "PARTY";
    public const string Respondents = "RESPONDENTS";

    /// <summary>
    /// Represents all class models.
    /// </summary>
    public static ImmutableArray<string> All { get; } = [
        BusinessTypeContext,
        ContactContext,
        ContactContext_OTHER,
        ConveyancingAdjustmentItem,
        ConveyancingAuthority,
        ConveyancingMortgagee,
        ConveyancingPropertyLot,
        ConveyancingSettlementCheque,
        Division,
        Entity,
        EntityContext,
        EntityPhoneAddress,
        EntityPostalAddress,
        FamilyLawChild,
        InsuranceRespondent,
        KeyDate,
        Party,
        Respondents
    ];

    /// <summary>
    /// Alias table, compared ignoring case, that rewrites the spaced spelling to the canonical
    /// CONTACTCONTEXT key.
    /// </summary>
    static FrozenDictionary<string, string> Map { get; }
        = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
          { [ContactContext_OTHER] = ContactContext }.ToFrozenDictionary();

    static SqlClassModels()
    {
        (string Key, Type Type)[] Map
            = [(ContactContext, typeof(Legacy.ContactContext)),
               (Entity, typeof(Legacy.Entity)),
               (EntityContext, typeof(Legacy.EntityContext)),
               (EntityPhoneAddress, typeof(Legacy.EntityPhoneAddress)),
               (EntityPostalAddress, typeof(Legacy.EntityPostalAddress)),
               (Party, typeof(Legacy.Party))];

        // Only these six names map to types, so every other name in All has no type entry in
        // either direction.
        StringToType = System.Collections.Frozen.FrozenDictionary.ToFrozenDictionary(Map, x => x.Key, x => x.Type);
        TypeToString = System.Collections.Frozen.FrozenDictionary.ToFrozenDictionary(Map, x => x.Type, x => x.Key);
    }

    /// <summary>
    /// Parses <see langword="string"/> content -> <see cref="All"/> text.
    /// </summary>
    public static string Parse(string Input)
    {
        // The longest contained name wins, so text holding ENTITY CONTEXT returns that (14 chars)
        // rather than ENTITY (6). Ties keep the earlier entry, and no match leaves an empty
        // string.
        string Output = "";
        foreach (string Item in All)
            if (Input.AsText().Contains(Item) && Item.Length > Output.Length)
                Output = Item;
        // For example, input containing CONTACT CONTEXT matches only the spaced entry, which is
        // then rewritten to CONTACTCONTEXT.
        if (Map.TryGetValue(Output) is string Value)
            Output = Value;
        return Output;
    }

    public static FrozenDictionary<string, Type> StringToType { get; }
    public static FrozenDictionary<Type, string> TypeToString { get; }

    /// <summary>
    /// Reverse lookup by type; an unmapped type falls through to Coalesce with an empty collection.
    /// </summary>
    public static string Parse<T>() => TypeToString.TryGetValue(typeof(T)).Coalesce([]);
}
