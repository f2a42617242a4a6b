/*
 * WPF view model for the IxroNo extraction window, holding the migration handler and the
 * output-path options. A single PathOrganizationMode value backs five boolean properties: each
 * reads true only for its own mode, and setting any of them selects that mode. The
 * NotifyPropertyChanged aspect raises change events for these properties. The base model builds
 * its action builder through the factory override here.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo;


namespace UniversalMigrator.Extract.IxroNo.Wpf
{
    [NotifyPropertyChanged]
    public class MainWindowModel : MainWindowModelBase
    {
        #region Properties

        protected override string AppName => "IxroNo";

        /// <summary>
        /// Excluded from automatic change notification; the builder that CreateActionBuilder made for
        /// the base model.
        /// </summary>
        [IgnoreAutoChangeNotification]
        public ActionBuilderView ActionBuilder => (ActionBuilderView)base.ActionBuilder;

        /// <summary>
        /// The ActionBuilder property above casts base.ActionBuilder to ActionBuilderView, so this
        /// override must keep returning that type or the cast throws.
        /// </summary>
        protected override ActionBuilderBase CreateActionBuilder()
        {
            return new ActionBuilderView(this);
        }



        public IMigrationHandler MigrationHandler { get; set; }
        /// <summary>
        /// This is the only stored layout choice. The Is* properties below derive from it and write
        /// to it, so exactly one of them reads true at a time.
        /// </summary>
        public PathOrganizationMode Path_OrganizationMode { get; set; }
        /// <summary>
        /// By Document
        /// </summary>
        [IgnoreValues(false)]
        public bool Path_OrganizationMode_IsByDocument
        {
            get { return Path_OrganizationMode == PathOrganizationMode.ByDocument; }
            // The assigned value is ignored, so even assigning false selects ByDocument. Every
            // sibling setter follows the same pattern.
            set { Path_OrganizationMode = PathOrganizationMode.ByDocument; }
        }
        /// <summary>
        /// By Document Category/By Document
        /// </summary>
        [IgnoreValues(false)]
        public bool Path_OrganizationMode_IsByCategoryByDocument
        {
            get { return Path_OrganizationMode == PathOrganizationMode.ByCategoryByDocument; }
            set { Path_OrganizationMode = PathOrganizationMode.ByCategoryByDocument; }
        }
        /// <summary>
        /// By Document Category/By Folder/By Document
        /// </summary>
        [IgnoreValues(false)]
        public bool Path_OrganizationMode_IsByCategoryByFolderByDocument
        {
            get { return Path_OrganizationMode == PathOrganizationMode.ByCategoryByFolderByDocument; }
            set { Path_OrganizationMode = PathOrganizationMode.ByCategoryByFolderByDocument; }
        }
        /// <summary>
        /// By Folder/By Document
        /// </summary>
        [IgnoreValues(false)]
        public bool Path_OrganizationMode_IsByFolderByDocument
        {
            get { return Path_OrganizationMode == PathOrganizationMode.ByFolderByDocument; }
            set { Path_OrganizationMode = PathOrganizationMode.ByFolderByDocument; }
        }
        /// <summary>
        /// By Folder/By Document Category/By Document
        /// </summary>
        [IgnoreValues(false)]
        public bool Path_OrganizationMode_IsByFolderByCategoryByDocument
        {
            get { return Path_OrganizationMode == PathOrganizationMode.ByFolderByCategoryByDocument; }
            set { Path_OrganizationMode = PathOrganizationMode.ByFolderByCategoryByDocument; }
        }
        /// <summary>
        /// Reads true for the three layouts whose path has a category level. For example,
        /// ByFolderByCategoryByDocument gives true, while ByDocument and ByFolderByDocument give
        /// false.
        /// </summary>
        public bool Path_OrganizationMode_ContainsCategory
        {
            get
            {
                PathOrganizationMode organizationMode = Path_OrganizationMode;

                return
                    organizationMode == PathOrganizationMode.ByCategoryByDocument ||
                    organizationMode == PathOrganizationMode.ByCategoryByFolderByDocument ||
                    organizationMode == PathOrganizationMode.ByFolderByCategoryByDocument;
            }
        }

        public string Path_DocumentCategory_Default_Value { get; set; }
        public bool Path_Matter_Id_Include { get; set; }
        public bool Path_Document_Id_Include { get; set; }
        public bool Path_Document_Metadata_Include { get; set; }
        #endregion
    }
}
