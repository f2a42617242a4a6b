/*
 * Secondary indexes over the rate class caches: each class wraps its cache's Values as an async
 * sequence and keys the records by the field its GetId returns.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Caching
{
    class RateClassCache_ByDisplayNumber : AsyncLookup<string, RateClass>
    {
        public required RateClassCache Cache { protected get; init; }
        /// <summary>
        /// The key used here is ReferenceCode.
        /// </summary>
        protected override string GetId(RateClass Input)
        {
            return Input.ReferenceCode;
        }
        protected override IAsyncEnumerable<RateClass> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
    class RateClassMatterOverrideCache_ByMatterId : AsyncLookup<long?, RateClassMatterOverride>
    {
        public required RateClassMatterOverrideCache Cache { protected get; init; }
        /// <summary>
        /// Overrides are grouped under their MatterId, which is a nullable key.
        /// </summary>
        protected override long? GetId(RateClassMatterOverride Input)
        {
            return Input.MatterId;
        }
        protected override IAsyncEnumerable<RateClassMatterOverride> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
    class RateClassMemberCache_ByRateClassId : AsyncLookup<long, RateClassMember>
    {
        public required RateClassMemberCache Cache { protected get; init; }
        /// <summary>
        /// RateClassId is a non-nullable long, so every member has a key.
        /// </summary>
        protected override long GetId(RateClassMember Input)
        {
            return Input.RateClassId;
        }
        protected override IAsyncEnumerable<RateClassMember> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
    /// <summary>
    /// Uses the same member cache as RateClassMemberCache_ByRateClassId but narrows it with a tuple
    /// key, so a lookup returns only members of one rate class with one RateClassMemberType. Tuple
    /// equality compares both fields.
    /// </summary>
    class RateClassMemberCache_ByRateClassId_ByMemberType : AsyncLookup<(long RateClassId, RateClassMemberType Type), RateClassMember>
    {
        public required RateClassMemberCache Cache { protected get; init; }
        protected override (long RateClassId, RateClassMemberType Type) GetId(RateClassMember Input)
        {
            return (Input.RateClassId, Input.MemberType);
        }
        protected override IAsyncEnumerable<RateClassMember> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }
    }
}
