using Framework;

using PostSharp.Patterns.Model;


using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.Folder.Wpf
	{
	public partial class MigrationEngineModel : InjectorDataModel
		{
		}
	}
