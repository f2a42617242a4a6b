/*
 * Subclass of MigrationDataModel adding no members, only PostSharp's NotifyPropertyChanged aspect.
 */
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

[NotifyPropertyChanged]
public class ExtractorDataModel : MigrationDataModel { }
