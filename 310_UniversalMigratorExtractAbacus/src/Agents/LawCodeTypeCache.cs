/*
 * Base for the caches that each hold one type of law code. A subclass passes a type code to the
 * constructor. The shared LawCodeCache is filtered down to the codes of that type, and the result
 * is keyed by ReferenceCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal abstract class LawCodeTypeCache(string Code) : AsyncDictionary<string, global::UniversalMigrator.Extract.Abacus.Legacy.LawCode>
{
    public required LawCodeCache Cache
    {
        protected get;
        init;
    }

    protected string Code { get; } = Code;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    /// <summary>
    /// ReferenceCode keys are compared case-insensitively by the comparer above.
    /// </summary>
    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.LawCode Input) => Input.ReferenceCode;

    /// <summary>
    /// string.Equals compares the AsText form of Type with Code ordinally and case-sensitively, so
    /// a code such as "dtWho" does not match "DTWHO".
    /// </summary>
    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.LawCode> GetValuesAsync() =>
        Cache.SafeValues.Where(x => x.Type.AsText().Equals(Code)).ToAsyncEnumerable();
}
