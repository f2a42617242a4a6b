/*
 * Binds ListCache to EmailCommunicationJson with no members; EmailCommunicationCache, which
 * derives from it, adds none either.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(EmailCommunicationCache))]
public class EmailCommunicationCache_Active : ListCache<EmailCommunicationJson> {
}
