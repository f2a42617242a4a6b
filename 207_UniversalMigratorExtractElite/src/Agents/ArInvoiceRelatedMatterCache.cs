/*
 * Declares ArInvoiceRelatedMatterCache as a LegacyDatabaseArray over LegacyDatabase and
 * ArInvoiceRelatedMatter, adding no members.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ArInvoiceRelatedMatterCache : LegacyDatabaseArray<LegacyDatabase, ArInvoiceRelatedMatter> { }
