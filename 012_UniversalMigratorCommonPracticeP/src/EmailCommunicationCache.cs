/*
 * Adds no members to EmailCommunicationCache_Active; MatterCache_Archived takes this type to read
 * Matter_Ref ids from its values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass]
[TestReference(typeof(EmailCommunicationCache_Active))]
public class EmailCommunicationCache : EmailCommunicationCache_Active {
}
