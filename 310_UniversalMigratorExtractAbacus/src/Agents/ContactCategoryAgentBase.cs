/*
 * Binds the shared contact category agent to three class caches, each subclass passing its own
 * fixed constant to the base constructor.
 */
using System.CommandLine;
using System.Composition;
using System.IO.Compression;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Extract.Abacus.Agents;
using UniversalMigrator.Data;
using LegacyTables = UniversalMigrator.Extract.Abacus.Legacy.Constants.Tables;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents
{
    /// <summary>
    /// Only the cache type and the constant differ between these agents.
    /// </summary>
    class ContactCategory1Agent : ContactCategoryAgentBase<Class1Cache>
    {
        /// <summary>
        /// The base constructor receives _.abf for the first cache.
        /// </summary>
        public ContactCategory1Agent() : base(_.abf)
        {

        }
    }

    class ContactCategory2Agent : ContactCategoryAgentBase<Class2Cache>
    {
        public ContactCategory2Agent() : base(_.abg)
        {

        }
    }

    class ContactCategory3Agent : ContactCategoryAgentBase<Class3Cache>
    {
        public ContactCategory3Agent() : base(_.abh)
        {

        }
    }
}
