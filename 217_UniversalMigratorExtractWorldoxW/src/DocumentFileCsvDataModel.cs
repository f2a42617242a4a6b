/*
 * Holds the column mappings for the CSV of Worldox document file metadata as one property per
 * column, for a WPF view to bind to. The [NotifyPropertyChanged] aspect raises change
 * notifications on these properties. GetColumns hands the columns to the CsvDataModel base in a
 * fixed order. GetConfig turns the same columns into a DocumentFileCsvConfiguration of header
 * references. A new column must be added as a property, in GetColumns and in GetConfig, or it will
 * be missing from one of the two paths.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Model;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    /// <summary>
    /// PostSharp weaves INotifyPropertyChanged into this class at build time, so the plain
    /// auto-properties still notify bindings when they are reassigned.
    /// </summary>
    [NotifyPropertyChanged]
    public class DocumentFileCsvDataModel : CsvDataModel
    {
        /// <summary>
        /// DocId is the only column typed as CodeColumnDataModel; the others share the plain
        /// ColumnDataModel type.
        /// </summary>
        public CodeColumnDataModel DocId { get; private set; }
        public ColumnDataModel Location { get; private set; }
        public ColumnDataModel Description { get; private set; }
        public ColumnDataModel Version { get; private set; }
        public ColumnDataModel UnixCreated { get; private set; }
        public ColumnDataModel UnixModified { get; private set; }
        public ColumnDataModel ContactId { get; private set; }
        public ColumnDataModel MatterId { get; private set; }
        public ColumnDataModel DocType1 { get; private set; }
        public ColumnDataModel DocType2 { get; private set; }
        public ColumnDataModel Author { get; private set; }
        public ColumnDataModel Typist { get; private set; }
        public ColumnDataModel Category { get; private set; }
        public ColumnDataModel Comments { get; private set; }
        public ColumnDataModel Custom1 { get; private set; }
        public ColumnDataModel Custom2 { get; private set; }
        public ColumnDataModel Custom3 { get; private set; }
        public ColumnDataModel Custom4 { get; private set; }
        public ColumnDataModel Custom5 { get; private set; }
        public ColumnDataModel Custom6 { get; private set; }
        public ColumnDataModel Custom7 { get; private set; }

        /// <summary>
        /// This is a lazy iterator, so each property is read only when the caller enumerates, not
        /// when the method is called. It yields all 21 columns in declaration order, from DocId
        /// through Custom7.
        /// </summary>
        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return DocId;
            yield return Location;
            yield return Description;
            yield return Version;
            yield return UnixCreated;
            yield return UnixModified;
            yield return ContactId;
            yield return MatterId;
            yield return DocType1;
            yield return DocType2;
            yield return Author;
            yield return Typist;
            yield return Category;
            yield return Comments;
            // The seven custom columns keep their numeric order, so Custom1 always comes right
            // after Comments.
            yield return Custom1;
            yield return Custom2;
            yield return Custom3;
            yield return Custom4;
            yield return Custom5;
            yield return Custom6;
            yield return Custom7;
        }

        /// <summary>
        /// Gets the metadata configuration for the worldox document file.
        /// </summary>
        public DocumentFileCsvConfiguration GetConfig()
        {
            // Each call builds a new configuration from the header references at that moment, so
            // later edits to the columns do not change an earlier result. DocId is upcast first so
            // the ColumnDataModel form of ToHeaderReference is used, as it is for every other
            // column.
            return new DocumentFileCsvConfiguration()
            {
                DocIdColumn = ((ColumnDataModel)DocId).ToHeaderReference(),
                LocationColumn = Location.ToHeaderReference(),
                DescriptionColumn = Description.ToHeaderReference(),
                VersionColumn = Version.ToHeaderReference(),
                UnixCreatedColumn = UnixCreated.ToHeaderReference(),
                UnixModifiedColumn = UnixModified.ToHeaderReference(),
                ContactIdColumn = ContactId.ToHeaderReference(),
                MatterIdColumn = MatterId.ToHeaderReference(),
                DocType1Column = DocType1.ToHeaderReference(),
                DocType2Column = DocType2.ToHeaderReference(),
                AuthorColumn = Author.ToHeaderReference(),
                TypistColumn = Typist.ToHeaderReference(),
                CategoryColumn = Category.ToHeaderReference(),
                CommentsColumn = Comments.ToHeaderReference(),
                Custom1Column = Custom1.ToHeaderReference(),
                Custom2Column = Custom2.ToHeaderReference(),
                Custom3Column = Custom3.ToHeaderReference(),
                Custom4Column = Custom4.ToHeaderReference(),
                Custom5Column = Custom5.ToHeaderReference(),
                Custom6Column = Custom6.ToHeaderReference(),
                Custom7Column = Custom7.ToHeaderReference(),
            };
        }
    }
}
