/*
 * Looks up GLMasterCache's records by their ReferenceCode, which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class GLMasterCache_ByReferenceCode : AsyncLookup<string, GLMaster, GLMaster>.FromQuery<GLMasterCache>
{
	protected override string GetId(GLMaster Input) => Input.ReferenceCode;
}
