/*
 * Base type for agents over TJson items with Include_Any; adds no members.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal abstract class AbstractCustomFieldGroupAgent<TJson> : Agent<TJson, Include_Any>
{
}
