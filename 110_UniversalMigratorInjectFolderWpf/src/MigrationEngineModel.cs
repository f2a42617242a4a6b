/*
 * Holds the settings a folder injector shows for editing: token text box templates for the
 * contact, matter and document folder paths, how document file versions are deployed, and Token_*
 * string values for contacts, matters, matter stages, practice areas, categories and documents.
 * PostSharp's [NotifyPropertyChanged] aspect raises PropertyChanged when these properties are
 * assigned, so a bound WPF view follows edits without hand-written notification code. The
 * properties only store values. Every Token_* value starts as an empty string, except the Status
 * tokens, which start as "Active".
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Telerik.Windows.Controls;
using UniversalMigrator.Wpf;
using PostSharp.Extensibility;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Inject.Folder.Wpf
{
    [NotifyPropertyChanged]
    public partial class MigrationEngineModel : InjectorDataModel
    {
        TokenTextBoxModel contactPathBox;
        TokenTextBoxModel matterPathBox;
        TokenTextBoxModel documentPathBox;
        DocumentDeployMethod deployMethod;
        string appNameValue;
        string contactIdValue;
        string contactRowValue;
        string contactStatusValue;
        string contactReferenceCodeValue;
        string contactFullNameValue;
        string matterIdValue;
        string matterRowValue;
        string matterStatusValue;
        string matterReferenceCodeValue;
        string matterSubjectValue;
        string matterDescriptionValue;
        string matterStageIdValue;
        string matterStageRowValue;
        string matterStageStatusValue;
        string matterStageReferenceCodeValue;
        string matterStageSubjectValue;
        string matterStageDescriptionValue;
        string practiceAreaIdValue;
        string practiceAreaRowValue;
        string practiceAreaStatusValue;
        string practiceAreaReferenceCodeValue;
        string practiceAreaSubjectValue;
        string practiceAreaDescriptionValue;
        string categoryIdValue;
        string categoryRowValue;
        string categoryStatusValue;
        string categoryReferenceCodeValue;
        string categorySubjectValue;
        string categoryDescriptionValue;
        string documentIdValue;
        string documentRowValue;
        string documentStatusValue;
        string documentReferenceCodeValue;
        string documentSubjectValue;
        string documentDescriptionValue;
        System.Collections.ObjectModel.ObservableCollection<string> itemCollectionOneBacking;
        System.Collections.ObjectModel.ObservableCollection<string> ellipsizeLabels;
        string label;
        System.StandardPersonNameFormats nameFormat;
        System.Collections.ObjectModel.ObservableCollection<System.StandardPersonNameFormats> nameFormatOptions;
        int index;
        /// <summary>
        /// Starts at Left, which is the second entry of the two-entry option list below, where End
        /// comes first.
        /// </summary>
        System.EllipsizePosition firstNameEllipsize = EllipsizePosition.Left;
        System.Collections.ObjectModel.ObservableCollection<System.EllipsizePosition> firstNameEllipsizeOptions = [EllipsizePosition.End, EllipsizePosition.Left];
        /// <summary>
        /// Starts at -1, below the valid 0..1 range of the two-entry option list, so at
        /// construction it matches no entry even though firstNameEllipsize is already Left.
        /// </summary>
        int firstNameEllipsizeIndex = -1;
        /// <summary>
        /// Same pattern as the first-name pair: the value starts at Left and its option list holds
        /// End, then Left.
        /// </summary>
        System.EllipsizePosition lastNameEllipsize = EllipsizePosition.Left;
        System.Collections.ObjectModel.ObservableCollection<System.EllipsizePosition> lastNameEllipsizeOptions = [EllipsizePosition.End, EllipsizePosition.Left];
        /// <summary>
        /// Also starts at -1, outside the 0..1 range of any of these two-entry lists.
        /// </summary>
        int level = -1;
        /// <summary>
        /// Starts at Left, the second of the two entries in alignments.
        /// </summary>
        System.EllipsizePosition alignment = EllipsizePosition.Left;
        System.Collections.ObjectModel.ObservableCollection<System.EllipsizePosition> alignments = [EllipsizePosition.End, EllipsizePosition.Left];
        /// <summary>
        /// Starts at -1, so it points at no entry of a two-entry list until it is assigned.
        /// </summary>
        int suffixEllipsizeIndex = -1;
        /// <summary>
        /// Same Left default and End, Left option list as the pairs above.
        /// </summary>
        System.EllipsizePosition position = EllipsizePosition.Left;
        System.Collections.ObjectModel.ObservableCollection<System.EllipsizePosition> positions = [EllipsizePosition.End, EllipsizePosition.Left];

        /// <summary>
        /// This is a constant, so every instance reports the same name through the base class's
        /// AppName member, whatever its settings hold.
        /// </summary>
        protected override string AppName => "Custom Folder Injector";

        /// <summary>
        /// Path templates are token text boxes, so a folder path can mix literal text with the
        /// Token_* placeholders below. Each starts as an empty template box.
        /// </summary>
        public TokenTextBoxModel Target_Path_Contact { get; set; } = new TokenTextBoxModel();

        /// <summary>
        /// The initializer gives each instance its own box, so settings objects share a template
        /// only when one is assigned to another.
        /// </summary>
        public TokenTextBoxModel Target_Path_Matter { get; set; } = new TokenTextBoxModel();

        public TokenTextBoxModel Target_Path_Document { get; set; } = new TokenTextBoxModel();

        /// <summary>
        /// Defaults to FileCopy, so a new settings instance copies document file versions until the
        /// user chooses to link them.
        /// </summary>
        public DocumentDeployMethod Include_DocumentFileVersion_Method { get; set; } = DocumentDeployMethod.FileCopy;

        /// <summary>
        /// Stored separately from Include_DocumentFileVersion_Method. Setting this flag does not
        /// change the method or the IsFileCopy flag in this class, and both flags start false.
        /// </summary>
        public bool Include_DocumentFileVersion_Method_IsSymLink
        {
            get;
            [IgnoreValues]
            set;
        }

        /// <summary>
        /// Like IsSymLink, this flag starts false even though the method property defaults to
        /// FileCopy, so the two can disagree until something sets them.
        /// </summary>
        public bool Include_DocumentFileVersion_Method_IsFileCopy
        {
            get;
            [IgnoreValues]
            set;
        }

        /// <summary>
        /// The body is empty, so a change event routed to this handler has no effect here.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Ids, rows, reference codes and names start as empty strings rather than null, so reading
        /// an unset token gives "".
        /// </summary>
        public string Token_Contact_Id
        {
            get;
            set;
        } = "";

        public string Token_Contact_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// Defaults to "Active", unlike the other contact tokens, so an unset contact status reads
        /// as Active.
        /// </summary>
        public string Token_Contact_Status
        {
            get;
            set;
        } = "Active";

        public string Token_Contact_ReferenceCode
        {
            get;
            set;
        } = "";

        public string Token_Contact_FullName
        {
            get;
            set;
        } = "";

        public string Token_Matter_Id
        {
            get;
            set;
        } = "";

        public string Token_Matter_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// As with contacts, only the matter status has a non-empty default.
        /// </summary>
        public string Token_Matter_Status
        {
            get;
            set;
        } = "Active";

        public string Token_Matter_ReferenceCode
        {
            get;
            set;
        } = "";

        public string Token_Matter_Subject
        {
            get;
            set;
        } = "";

        public string Token_Matter_Description
        {
            get;
            set;
        } = "";

        public string Token_MatterStage_Id
        {
            get;
            set;
        } = "";

        public string Token_MatterStage_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// Matter stages follow the same rule: status "Active", every other stage token empty.
        /// </summary>
        public string Token_MatterStage_Status
        {
            get;
            set;
        } = "Active";

        public string Token_MatterStage_ReferenceCode
        {
            get;
            set;
        } = "";

        public string Token_MatterStage_Subject
        {
            get;
            set;
        } = "";

        public string Token_MatterStage_Description
        {
            get;
            set;
        } = "";

        public string Token_PracticeArea_Id
        {
            get;
            set;
        } = "";

        public string Token_PracticeArea_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// The practice area status also defaults to "Active", while its id, row, code, subject and
        /// description start empty.
        /// </summary>
        public string Token_PracticeArea_Status
        {
            get;
            set;
        } = "Active";

        public string Token_PracticeArea_ReferenceCode
        {
            get;
            set;
        } = "";

        public string Token_PracticeArea_Subject
        {
            get;
            set;
        } = "";

        public string Token_PracticeArea_Description
        {
            get;
            set;
        } = "";

        public string Token_Category_Id
        {
            get;
            set;
        } = "";

        public string Token_Category_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// The category status starts as "Active", and the other category tokens start empty.
        /// </summary>
        public string Token_Category_Status
        {
            get;
            set;
        } = "Active";

        public string Token_Category_ReferenceCode
        {
            get;
            set;
        } = "";

        public string Token_Category_Subject
        {
            get;
            set;
        } = "";

        public string Token_Category_Description
        {
            get;
            set;
        } = "";

        /// <summary>
        /// The document tokens use the same defaults: the id starts empty and the status starts as
        /// "Active".
        /// </summary>
        public string Token_Document_Id
        {
            get;
            set;
        } = "";

        public string Token_Document_Row
        {
            get;
            set;
        } = "";

        /// <summary>
        /// With this one, each of the six Status tokens in the class starts as "Active".
        /// </summary>
        public string Token_Document_Status
        {
            get;
            set;
        } = "Active";

        /// <summary>
        /// Starts empty like the other reference codes, so an unset document reference code reads
        /// as "".
        /// </summary>
        public string Token_Document_ReferenceCode
        {
            get;
            set;
        } = "";

    }
}
