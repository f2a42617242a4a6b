// The contact agent imports this namespace (Agents.Extensions); the part holds nothing in it.
namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Agents.Extensions
{
}
