/*
 * Builds per-entity caches of legacy trust-accounting records keyed by Int64 ids. It also builds
 * secondary lookups that index those same records by another field. Each lookup gets its cache
 * through the required Cache property, which it must have when it is built. The lookup then
 * streams that cache's records as its values and takes each record's key from GetId.
 */
namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using Legacy;
using Threading;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, Int64, User>
{
}
/// <summary>
/// Keys each User by its Empl number.
/// </summary>
internal class UserCache_ByRpKey : AsyncLookup<Int64, User>
{
   /// <summary>
   /// Set once at construction, and only derived lookup code can read it, so callers see only the
   /// lookup.
   /// </summary>
   public required UserCache Cache { protected get; init; }

   #region Overrides
   protected override Int64 GetId(User Input) => Input.Empl;
   protected override IAsyncEnumerable<User> GetValuesAsync() => this.Cache;
   #endregion
}

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, Int64, Contact>
{
}
/// <summary>
/// Indexes contacts by their string RpKey rather than by the Int64 id that ContactCache uses.
/// </summary>
internal class ContactCache_ByRpKey : AsyncLookup<String, Contact>
{
   public required ContactCache Cache { protected get; init; }

   #region Overrides
   protected override String GetId(Contact Input) => Input.RpKey;
   protected override IAsyncEnumerable<Contact> GetValuesAsync() => this.Cache;
   #endregion
}

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, Int64, Matter>
{
}
/// <summary>
/// Indexes matters by ReferenceCode, which is the same string type as
/// TrustAccountBalance.Matter_ReferenceCode.
/// </summary>
internal class MatterCache_ByReferenceCode : AsyncLookup<String, Matter>
{
   public required MatterCache Cache { protected get; init; }

   #region Overrides
   protected override String GetId(Matter Input) => Input.ReferenceCode;
   protected override IAsyncEnumerable<Matter> GetValuesAsync() => this.Cache;
   #endregion
}

internal class BankCache : LegacyDatabaseDictionary<LegacyDatabase, Int64, Bank>
{
}
internal class BankCache_ByBankNumber : AsyncLookup<Int64, Bank>
{
   public required BankCache Cache { protected get; init; }

   #region Overrides
   protected override Int64 GetId(Bank Input) => Input.Bank_Number;
   protected override IAsyncEnumerable<Bank> GetValuesAsync() => this.Cache;
   #endregion
}
/// <summary>
/// Indexes banks by a composite display text, so two banks whose bank and account descriptions both
/// match produce the same key.
/// </summary>
internal class BankCache_ByBank_Descr : AsyncLookup<String, Bank>
{
   public required BankCache Cache { protected get; init; }

   #region Overrides
   /// <summary>
   /// The key joins the two descriptions with " - ": Bank_Description "First" and
   /// Account_Description "IOLTA" give "First - IOLTA". C# concatenation treats a null part as
   /// empty, so a null bank description gives " - IOLTA".
   /// </summary>
   protected override String GetId(Bank Input) => Input.Bank_Description + " - " + Input.Account_Description;
   protected override IAsyncEnumerable<Bank> GetValuesAsync() => this.Cache;
   #endregion
}
