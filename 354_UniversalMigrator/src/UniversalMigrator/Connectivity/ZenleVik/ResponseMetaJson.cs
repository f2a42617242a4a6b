/*
 * Carries response metadata: an optional Next_Page string and an optional Item_Count. Both are
 * nullable and set only at initialization, so a default instance has neither. ToString,
 * PrintMembers, Equals and GetHashCode extend DisplayRecord with these two values in declaration
 * order.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Class storing the `Next_Page,Item_Count`</summary>
    public partial record ResponseMetaJson : DisplayRecord
    {
        private readonly string? _Next_Page;
        private readonly long? _Item_Count;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected ResponseMetaJson(ResponseMetaJson original)
            : base(original)
        {
            // Copies both values, so a with expression can replace one and keep the other.
            _Next_Page = original._Next_Page;
            _Item_Count = original._Item_Count;
        }


        /// <summary>
        ///     @`Next_Page` Property
        /// </summary>
        public string? Next_Page
        {
            get => _Next_Page;
            init => _Next_Page = value;
        }

        /// <summary>
        ///     @`Item_Count` Property
        /// </summary>
        public long? Item_Count
        {
            get => _Item_Count;
            init => _Item_Count = value;
        }

        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.ResponseMetaJson__Opn);

            builder.Append(Resources.ResponseMetaJson__Sep);
            if(PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        ///     <see cref="M:Record.PrintMembers" />
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator appears only when the base printed members first.
            if(base.PrintMembers(builder))
            {
                builder.Append(Resources.ResponseMetaJson__Lb);
            }
            builder.Append(Resources.ResponseMetaJson__m_1);
            // A null Next_Page or Item_Count appends nothing, leaving its label on its own.
            builder.Append(Next_Page);
            builder.Append(Resources.ResponseMetaJson__m_2);
            builder.Append(Item_Count);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // Null values hash to 0, so with both null the result is the base hash multiplied by
            // -1521134295 twice.
            return ((base.GetHashCode()*-1521134295 + EqualityComparer<string?>.Default.GetHashCode(_Next_Page))*-1521134295 + EqualityComparer<long?>.Default.GetHashCode(_Item_Count));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(ResponseMetaJson? other)
        {
            // The string comparison is ordinal, and long? compares by value, with null equal only
            // to null. Identical references skip all of these checks.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(_Next_Page, other._Next_Page) && EqualityComparer<long?>.Default.Equals(_Item_Count, other._Item_Count);
        }

        /// <summary>
        ///     <see cref="T:ResponseMetaJson" /> record
        /// </summary>
        public ResponseMetaJson()
        {
        }
    }
}
