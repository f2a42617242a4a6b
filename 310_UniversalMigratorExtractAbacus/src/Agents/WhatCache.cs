/*
 * Holds the law codes whose type is dtWhat, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class WhatCache : LawCodeTypeCache
{
    public WhatCache() : base("dtWhat")
    {
    }
}
