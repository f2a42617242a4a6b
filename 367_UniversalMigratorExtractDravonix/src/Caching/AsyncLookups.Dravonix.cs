/*
 * Secondary indexes over the legacy caches: each class keys a cache's records by the value its
 * GetId returns. Records reach the lookup through GetValuesAsync, either by wrapping the cache's
 * Values as an async sequence or by enumerating the cache itself.
 */
using UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Caching
{
    class UserCategoryCache_ByDisplayNumber : AsyncLookup<string, UserCategory>
    {
        public required UserCategoryCache Cache { protected get; init; }
        protected override string GetId(UserCategory Input)
        {
            return Input.DisplayNumber;
        }
        protected override IAsyncEnumerable<UserCategory> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
    /// <summary>
    /// Keys users by their category's display number, the same string
    /// UserCategoryCache_ByDisplayNumber keys categories by, so a category can be matched to its
    /// users.
    /// </summary>
    class UserCache_ByUserCategoryDisplayNumber : AsyncLookup<string, User>
    {
        public required UserCache Cache { protected get; init; }
        protected override string GetId(User Input)
        {
            return Input.UserCategoryDisplayNumber;
        }
        protected override IAsyncEnumerable<User> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
    class InvoicePaymenentAllocationsByInvoice : AsyncLookup<long?, InvoicePaymentAllocation>
    {
        public required InvoicePaymentAllocationCache Cache { protected get; init; }
        protected override long? GetId(InvoicePaymentAllocation Input)
        {
            return Input.InvoiceId;
        }
        protected override IAsyncEnumerable<InvoicePaymentAllocation> GetValuesAsync()
        {
            return Cache;
        }
    }
    class MatterByDisplayNumberCache : AsyncLookup<(string Client, string Matter), Matter>
    {
        public required MatterCache Cache { protected get; init; }
        /// <summary>
        /// The key is a value tuple, so two matters match only when both ClientCode and MatterCode
        /// are equal.
        /// </summary>
        protected override (string Client, string Matter) GetId(Matter Input)
        {
            return (Input.ClientCode, Input.MatterCode);
        }
        protected override IAsyncEnumerable<Matter> GetValuesAsync()
        {
            return Cache;
        }
    }
    /// <summary>
    /// Keys users by their own DisplayNumber rather than their category's, over the same UserCache
    /// as UserCache_ByUserCategoryDisplayNumber.
    /// </summary>
    class UserByDisplayNumberCache : AsyncLookup<string, User>
    {
        public required UserCache Cache { protected get; init; }
        protected override string GetId(User Input)
        {
            return Input.DisplayNumber;
        }
        protected override IAsyncEnumerable<User> GetValuesAsync()
        {
            return Cache;
        }
    }
}
