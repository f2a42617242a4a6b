// The texts of this table are not in this repository: each constant gives its own name.
// (The id that an activity code task without one is given.)

namespace UniversalMigrator.Common.CosmoLex.Agents;

public partial class ActivityCodeTaskApiCache
{
	public const string DefaultID = nameof(DefaultID);
}
