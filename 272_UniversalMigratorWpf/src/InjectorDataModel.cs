using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The form of a module that writes to a target; the counterpart of <see cref="ExtractorDataModel"/>.
/// </summary>
[NotifyPropertyChanged]
public class InjectorDataModel : MigrationDataModel { }
