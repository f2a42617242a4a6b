using System;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Inject.Folder.Wpf
{
    /// <summary>
    /// The choices a path trimmer offers on the form.
    /// </summary>
    public class PathTrimmerOptionsModel
    {
        /// <summary>
        /// One instance whose lists every trimmer of the form shares.
        /// </summary>
        public static PathTrimmerOptionsModel DefaultStatic { get; } = new();

        /// <summary>
        /// Every position the trimmer can put its "…" at.
        /// </summary>
        public ObservableCollection<EllipsizePosition> Ellipsize_Options { get; } = [EllipsizePosition.Left, EllipsizePosition.Middle, EllipsizePosition.End];
    }
}
