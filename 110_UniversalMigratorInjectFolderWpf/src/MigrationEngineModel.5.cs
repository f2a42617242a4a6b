using System.Collections.Immutable;

using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Inject.Folder.Wpf
{
    public partial class MigrationEngineModel : InjectorDataModel
    {
        public string Token_Matter_Status { get; set; }
        // Token_Matter_Status

        public string Token_Matter_Row { get; set; }
        // Token_Matter_Row

        public string Token_Matter_Id { get; set; }
        // Token_Matter_Id

        public string  Token_Contact_FullName { get; set; }
        // Token_Contact_FullName

        public string  Token_Contact_ReferenceCode { get; set; }
        // Token_Contact_ReferenceCode

        public string Token_Contact_Status { get; set; }
        // Token_Contact_Status


        public string Token_Contact_Row { get; set; }
        // Token_Contact_Row

        public string Token_Contact_Id { get; set; }
        // Token_Contact_Id

        public TokenTextBoxModel Target_Path_Document { get; } = new TokenTextBoxModel();
        // Target_Path_Document

        public TokenTextBoxModel Target_Path_Matter { get; } = new TokenTextBoxModel();
        // Target_Path_Matter

        public TokenTextBoxModel Target_Path_Contact { get; } = new TokenTextBoxModel();
        // Target_Path_Contact

        string AppName { get; }
        // AppName

        public ObservableCollection<EllipsizePosition> positions { get; } = new ObservableCollection<EllipsizePosition>
        {
             EllipsizePosition.End, EllipsizePosition.None, EllipsizePosition.Path, EllipsizePosition.Start,
        };

        /// <summary>
        /// Defaults to Start, which is the last entry in positions, so a list bound to both begins
        /// with its final item selected.
        /// </summary>
        public EllipsizePosition position { get; set; } = EllipsizePosition.Start;

        /// <summary>
        /// -1 is outside the index range of any of the option lists here, so it stands for no entry
        /// chosen until the screen sets a value.
        /// </summary>
        public int suffixEllipsizeIndex { get; set; } = -1;

        /// <summary>
        /// This is a separate collection from positions, so changing one list's entries leaves the
        /// others untouched.
        /// </summary>
        public ObservableCollection<EllipsizePosition> alignments { get; } = new ObservableCollection<EllipsizePosition>
        {
             EllipsizePosition.End, EllipsizePosition.None, EllipsizePosition.Path, EllipsizePosition.Start,
        };

        public EllipsizePosition alignment { get; set; } = EllipsizePosition.Start;

        /// <summary>
        /// Starts at -1, which is not a valid list index, and the start holds until a value is
        /// assigned.
        /// </summary>
        public int level { get; set; } = -1;

        public ObservableCollection<EllipsizePosition> lastNameEllipsizeOptions { get; } = new ObservableCollection<EllipsizePosition>
        {
             EllipsizePosition.End, EllipsizePosition.None, EllipsizePosition.Path, EllipsizePosition.Start,
        };

        public EllipsizePosition lastNameEllipsize { get; set; } = EllipsizePosition.Start;

        /// <summary>
        /// Like suffixEllipsizeIndex, this begins at -1, before any of the four entries is picked.
        /// </summary>
        public int firstNameEllipsizeIndex { get; set; } = -1;

        public ObservableCollection<EllipsizePosition> firstNameEllipsizeOptions { get; } = new ObservableCollection<EllipsizePosition>
        {
             EllipsizePosition.End, EllipsizePosition.None, EllipsizePosition.Path, EllipsizePosition.Start,
        };

        /// <summary>
        /// Starts as Start, matching the default of the other three ellipsize choices.
        /// </summary>
        public EllipsizePosition firstNameEllipsize { get; set; } = EllipsizePosition.Start;

        /// <summary>
        /// Stage tokens are null until set, as with the matter and contact tokens above.
        /// </summary>
        public string Token_MatterStage_Id { get; set; }
        // Token_MatterStage_Id

        public string Token_MatterStage_Row { get; set; }
        // Token_MatterStage_Row

        public string Token_MatterStage_Status { get; set; }
        // Token_MatterStage_Status
    }
}
