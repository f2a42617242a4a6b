using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket
{
    /// <summary>
    /// Represents the pagination metadata of an API response for retrieving records from a LeadDocket server.
    /// </summary>
    public record RecordResponseJson :
        ResponseJson,
        IEquatable<RecordResponseJson>
    {
        #region Properties

        /// <summary>
        /// Gets the upper bound on how many records each page in the response may contain.  The number of
        /// records on the final page in the response may be fewer.
        /// </summary>
        public long ItemsPerPage { get; init; }

        /// <summary>
        /// Gets the page of the paginated entity returned in the response.  Results are grouped in
        /// sequential pages, indexed starting at 1.  The maximum number of records that may appear on any
        /// page is defined by <see cref="ItemsPerPage"/>.
        /// </summary>
        public long Page { get; init; }

        /// <summary>
        /// Gets the upper bound on the page number in the response.  The <see cref="Page"/> in the response
        /// is always less than or equal to this value.
        /// </summary>
        public long TotalPages { get; init; }

        /// <summary>
        /// Gets the total number of records in the paginated response.
        /// </summary>
        public long TotalRecordCount { get; init; }

        #endregion
        #region Operations

        public override string ToString()
        {
            var Builder = new System.Text.StringBuilder();
            Builder.Append("RecordResponseJson" + " { ");
            // The space before the closing brace is added only when members were written, which
            // keeps output like "RecordResponseJson { }" free of doubled spaces.
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(System.Text.StringBuilder Builder)
        {
            // The ", " separator is added only when the base wrote members, so the output never
            // starts with a stray comma.
            if (base.PrintMembers(Builder)) Builder.Append(", ");
            Builder.Append("" + "ItemsPerPage" + " = ");
            Builder.Append(ItemsPerPage.ToString());
            Builder.Append(", " + "Page" + " = ");
            Builder.Append(Page.ToString());
            Builder.Append(", " + "TotalPages" + " = ");
            Builder.Append(TotalPages.ToString());
            Builder.Append(", " + "TotalRecordCount" + " = ");
            Builder.Append(TotalRecordCount.ToString());
            return true;
        }

        /// <summary>
        /// Each step multiplies by the same constant before adding the next field, so field order
        /// affects the result; overflow wraps unless the build checks arithmetic.
        /// </summary>
        public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ItemsPerPage)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Page)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(TotalPages)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(TotalRecordCount));

        /// <summary>
        /// The other record's paging fields are read only after base.Equals has returned true,
        /// because the &amp;&amp; chain stops at the first false.
        /// </summary>
        public virtual bool Equals(RecordResponseJson? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(ItemsPerPage, other.ItemsPerPage) && EqualityComparer<long>.Default.Equals(Page, other.Page) && EqualityComparer<long>.Default.Equals(TotalPages, other.TotalPages) && EqualityComparer<long>.Default.Equals(TotalRecordCount, other.TotalRecordCount));

        /// <summary>
        /// Initializes this instance by copying the values from another.
        /// </summary>
        /// <remarks>
        /// This copy constructor copies all members of the <paramref name="original"/> record to initialize
        /// this record.
        /// </remarks>
        /// <param name="original">
        /// The record from which to copy.
        /// </param>
        protected RecordResponseJson(RecordResponseJson original)
            : base(original)
        {
            // Every paging field must be copied here; a field left out would be reset to zero in
            // copies made by with-expressions.
            ItemsPerPage = original.ItemsPerPage;
            Page = original.Page;
            TotalPages = original.TotalPages;
            TotalRecordCount = original.TotalRecordCount;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="RecordResponseJson"/>.
        /// </summary>
        public RecordResponseJson()
        {
        }

        #endregion
    }

    /// <summary>
    /// Represents a paginated API response containing a collection of results for retrieving records from a
    /// LeadDocket server.
    /// </summary>
    public record RecordResponseJson<T> :
        RecordResponseJson,
        IEquatable<RecordResponseJson<T>>
    {
        #region Properties

        /// <summary>
        /// Gets the collection of results on the page.
        /// </summary>
        /// <remarks>
        /// An empty array here means that the number of records found by the request is zero.
        /// </remarks>
        public ImmutableArray<T>? Records { get; init; }

        #endregion
        #region Operations

        /// <summary>
        /// The name written here has no type argument, so every closed form of this record prints
        /// the same prefix as the non-generic base.
        /// </summary>
        public override string ToString()
        {
            var Builder = new System.Text.StringBuilder();
            Builder.Append("RecordResponseJson" + " { ");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <summary>
        /// Base members are written first, so the paging fields always come before Records, joined
        /// by a comma only when the base wrote something.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder Builder)
        {
            if (base.PrintMembers(Builder)) Builder.Append(", ");
            Builder.Append("" + "Records" + " = ");
            // When Records is null, the nullable's ToString yields an empty string, so the output
            // ends with "Records = " and no value.
            Builder.Append(Records.ToString());
            return true;
        }

        /// <summary>
        /// Records is combined as a nullable ImmutableArray, so two responses built from different
        /// arrays with equal items generally hash differently.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<T>?>.Default.GetHashCode(Records));

        /// <summary>
        /// ImmutableArray equality compares the underlying array instance, not its items, so equal
        /// pages decoded separately are not equal here; a null Records equals only another null
        /// Records.
        /// </summary>
        public virtual bool Equals(RecordResponseJson<T>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<ImmutableArray<T>?>.Default.Equals(Records, other.Records));

        /// <summary>
        /// Initializes this instance by copying the values from another.
        /// </summary>
        /// <remarks>
        /// This copy constructor copies all members of the <paramref name="original"/> record to initialize
        /// this record.
        /// </remarks>
        /// <param name="original">
        /// The record from which to copy.
        /// </param>
        protected RecordResponseJson(RecordResponseJson<T> original)
            : base(original)
        {
            // Only the ImmutableArray handle is copied, so the copy and the original share one
            // underlying array, which cannot change.
            Records = original.Records;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="RecordResponseJson{T}"/>.
        /// </summary>
        public RecordResponseJson()
        {
        }

        #endregion
    }
}
