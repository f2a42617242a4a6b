/*
 * Gives the migration engine model thirty-six private string settings and two string collections.
 * Each setting and collection is a property that reads and writes one backing field with no other
 * logic. The settings run in blocks by record kind: an application name, then five contact values,
 * then six values each for matters, matter stages, practice areas, categories and documents.
 * Because the properties are private and only forward to fields, using them is the same as
 * touching the field directly: nothing validates, converts or raises a change notification.
 */
using System.Collections.ObjectModel;
using UniversalMigrator.Wpf;
namespace UniversalMigrator.Inject.Folder.Wpf
{
    public partial class MigrationEngineModel : InjectorDataModel
    {
        /// <summary>
        /// Setting01 stands alone ahead of the record blocks and carries the application name
        /// value; a null assignment is stored as is, since the property type is nullable and the
        /// setter does no checking.
        /// </summary>
        private string? Setting01
        {
            get => appNameValue;
            set => appNameValue = value;
        }
        /// <summary>
        /// Settings 02 to 06 form the contact block, five values instead of six: contact has a full
        /// name where the later blocks have subject and description.
        /// </summary>
        private string? Setting02
        {
            get => contactIdValue;
            set => contactIdValue = value;
        }
        private string? Setting03
        {
            get => contactRowValue;
            set => contactRowValue = value;
        }
        private string? Setting04
        {
            get => contactStatusValue;
            set => contactStatusValue = value;
        }
        private string? Setting05
        {
            get => contactReferenceCodeValue;
            set => contactReferenceCodeValue = value;
        }
        private string? Setting06
        {
            get => contactFullNameValue;
            set => contactFullNameValue = value;
        }
        /// <summary>
        /// Settings 07 to 12 hold the matter values in the order id, row, status, reference code,
        /// subject, description, which every later block repeats.
        /// </summary>
        private string? Setting07
        {
            get => matterIdValue;
            set => matterIdValue = value;
        }
        private string? Setting08
        {
            get => matterRowValue;
            set => matterRowValue = value;
        }
        private string? Setting09
        {
            get => matterStatusValue;
            set => matterStatusValue = value;
        }
        private string? Setting10
        {
            get => matterReferenceCodeValue;
            set => matterReferenceCodeValue = value;
        }
        private string? Setting11
        {
            get => matterSubjectValue;
            set => matterSubjectValue = value;
        }
        private string? Setting12
        {
            get => matterDescriptionValue;
            set => matterDescriptionValue = value;
        }
        /// <summary>
        /// Settings 13 to 18 hold the matter stage values, following the matter block's order.
        /// </summary>
        private string? Setting13
        {
            get => matterStageIdValue;
            set => matterStageIdValue = value;
        }
        private string? Setting14
        {
            get => matterStageRowValue;
            set => matterStageRowValue = value;
        }
        private string? Setting15
        {
            get => matterStageStatusValue;
            set => matterStageStatusValue = value;
        }
        private string? Setting16
        {
            get => matterStageReferenceCodeValue;
            set => matterStageReferenceCodeValue = value;
        }
        private string? Setting17
        {
            get => matterStageSubjectValue;
            set => matterStageSubjectValue = value;
        }
        private string? Setting18
        {
            get => matterStageDescriptionValue;
            set => matterStageDescriptionValue = value;
        }
        /// <summary>
        /// Settings 19 to 24 cover practice areas in the same six-value order.
        /// </summary>
        private string? Setting19
        {
            get => practiceAreaIdValue;
            set => practiceAreaIdValue = value;
        }
        private string? Setting20
        {
            get => practiceAreaRowValue;
            set => practiceAreaRowValue = value;
        }
        private string? Setting21
        {
            get => practiceAreaStatusValue;
            set => practiceAreaStatusValue = value;
        }
        private string? Setting22
        {
            get => practiceAreaReferenceCodeValue;
            set => practiceAreaReferenceCodeValue = value;
        }
        private string? Setting23
        {
            get => practiceAreaSubjectValue;
            set => practiceAreaSubjectValue = value;
        }
        private string? Setting24
        {
            get => practiceAreaDescriptionValue;
            set => practiceAreaDescriptionValue = value;
        }
        /// <summary>
        /// Settings 25 to 30 cover categories in the same order.
        /// </summary>
        private string? Setting25
        {
            get => categoryIdValue;
            set => categoryIdValue = value;
        }
        private string? Setting26
        {
            get => categoryRowValue;
            set => categoryRowValue = value;
        }
        private string? Setting27
        {
            get => categoryStatusValue;
            set => categoryStatusValue = value;
        }
        private string? Setting28
        {
            get => categoryReferenceCodeValue;
            set => categoryReferenceCodeValue = value;
        }
        private string? Setting29
        {
            get => categorySubjectValue;
            set => categorySubjectValue = value;
        }
        private string? Setting30
        {
            get => categoryDescriptionValue;
            set => categoryDescriptionValue = value;
        }
        /// <summary>
        /// Settings 31 to 36 close the list with the document values; after Setting36 only the two
        /// collections remain.
        /// </summary>
        private string? Setting31
        {
            get => documentIdValue;
            set => documentIdValue = value;
        }
        private string? Setting32
        {
            get => documentRowValue;
            set => documentRowValue = value;
        }
        private string? Setting33
        {
            get => documentStatusValue;
            set => documentStatusValue = value;
        }
        private string? Setting34
        {
            get => documentReferenceCodeValue;
            set => documentReferenceCodeValue = value;
        }
        private string? Setting35
        {
            get => documentSubjectValue;
            set => documentSubjectValue = value;
        }
        private string? Setting36
        {
            get => documentDescriptionValue;
            set => documentDescriptionValue = value;
        }
        /// <summary>
        /// Assigning replaces the whole collection reference, and this setter raises no
        /// notification of its own. Handlers attached to the old ObservableCollection stay on it
        /// and see no later changes.
        /// </summary>
        private ObservableCollection<string> ItemCollectionOne
        {
            get => itemCollectionOneBacking;
            set => itemCollectionOneBacking = value;
        }
        /// <summary>
        /// ItemCollectionTwo reads and writes ellipsizeLabels, not a field named after the
        /// property, so a search for a matching backing field name will miss it.
        /// </summary>
        private ObservableCollection<string> ItemCollectionTwo
        {
            get => ellipsizeLabels;
            set => ellipsizeLabels = value;
        }
    }
}
