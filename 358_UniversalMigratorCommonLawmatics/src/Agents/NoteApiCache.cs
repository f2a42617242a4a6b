/*
 * Cache of notes, loaded through the default endpoint query of the base.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class NoteApiCache : ApiCache<NoteJson>
{
}
