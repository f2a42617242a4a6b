/*
 * Declares a cache of Code records keyed by a long id. It also declares two lookups built from
 * that cache: one keyed by the (CodeType, ReferenceCode) pair and one keyed by CodeType alone.
 */
namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal class CodeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Code>
    {
    }

    internal class CodeCache_ByReferenceCode : AsyncLookup<(string CodeType, string ReferenceCode), Code, Code>.FromQuery<CodeCache>
    {
        protected override (string CodeType, string ReferenceCode) GetId(Code Input) => (Input.CodeType, Input.ReferenceCode);
    }

    internal class CodeCache_ByCodeType : AsyncLookup<string, Code, Code>.FromQuery<CodeCache>
    {
        /// <summary>
        /// Only the code type forms the key here, so every code of one type shares a key.
        /// </summary>
        protected override string GetId(Code Input) => Input.CodeType;
    }
}
