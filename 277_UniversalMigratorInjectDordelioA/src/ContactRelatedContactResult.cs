/*
 * Declares a related-contact result type built on AggregateResult with two string type arguments.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class ContactRelatedContactResult : AggregateResult<ContactRelatedContactResult, string, string> {}
