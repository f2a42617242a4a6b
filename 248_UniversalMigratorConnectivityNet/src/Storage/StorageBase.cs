/*
 * Common base of the three entity types StorageContext maps to tables.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class StorageBase : DisplayClass
{
}
