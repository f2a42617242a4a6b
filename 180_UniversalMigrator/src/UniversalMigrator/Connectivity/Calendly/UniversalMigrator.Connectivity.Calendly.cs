/*
 * Immutable records here model a paged list response: a wrapper that pairs a meta block, a
 * pagination block and a results array, plus event category, category summary and custom field
 * definition records built on JsonBase<Int64>. Each record writes out its own value-equality
 * members, namely EqualityContract, ToString through PrintMembers, GetHashCode, a typed Equals and
 * a protected copy constructor. Each of these calls the base first and then handles its own fields
 * in declaration order. Values are set only through init accessors, so any change produces a new
 * instance through a `with` expression, which runs the copy constructor. Consumers read the list
 * through ListResponseJson<T>.ToImmutableArray, which ResultsResponseJson<T> answers with its
 * Results array.
 */
using global::System;
using global::System.Collections.Frozen;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using global::System.Text.Json;
using global::System.Text.Json.Serialization;
using global::UniversalMigrator;

namespace UniversalMigrator.Connectivity.Calendly
{
    /// <summary>
    /// Declares no fields. Every member passes through to JsonRecord&lt;T&gt;, so equality, hashing
    /// and text match the base except for the runtime type reported by EqualityContract.
    /// </summary>
    public record JsonBase<T> : JsonRecord<T>, IEquatable<JsonBase<T>>
    {
        /// <summary>
        /// Reports the closed generic type, so JsonBase&lt;Int64&gt; and a record derived from it
        /// report different contracts. Record equality compares this value to tell instances of
        /// different runtime types apart.
        /// </summary>
        protected override Type EqualityContract =>
            typeof(JsonBase<T>);

        /// <summary>
        /// Prints the fixed name "JsonBase" without the generic argument, so JsonBase&lt;Int64&gt;
        /// and JsonBase&lt;String&gt; print the same prefix. The derived records shown here replace
        /// this with their own names.
        /// </summary>
        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("JsonBase");
            result.Append(" { ");
            // The space before the closing brace is added only when PrintMembers says it wrote
            // something. That gives "JsonBase { X = 1 }" when members were written and "JsonBase
            // {}" when none were.
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Writes nothing itself. Both the text and the returned flag come from
        /// JsonRecord&lt;T&gt;.PrintMembers.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <summary>
        /// Has no fields to fold in, so the hash is exactly the base hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool Equals(JsonBase<T>? other)
        {
            // The reference check only short-cuts comparing an instance with itself. Every other
            // case, including a null other, is decided by the base Equals.
            return ReferenceEquals(this, other) || base.Equals(other);
        }

        /// <summary>
        /// Called by `with` expressions. This type has no state of its own, so it only hands the
        /// original to the base copy constructor.
        /// </summary>
        protected JsonBase(JsonBase<T> original) : base(original)
        {
        }

        /// <summary>
        /// Leaves all state to the base constructor.
        /// </summary>
        public JsonBase() : base()
        {
        }
    }

    /// <summary>
    /// Derives from the non-generic JsonBase and declares no properties. Its equality, hash and
    /// text therefore come from that base plus its own EqualityContract.
    /// </summary>
    public record ResponseJsonMeta : JsonBase, IEquatable<ResponseJsonMeta>
    {
        protected override Type EqualityContract =>
            typeof(ResponseJsonMeta);

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("ResponseJsonMeta");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Decided by the reference check or the base Equals alone, since there are no fields of
        /// its own to compare.
        /// </summary>
        public virtual bool Equals(ResponseJsonMeta? other)
        {
            return ReferenceEquals(this, other) || base.Equals(other);
        }

        /// <summary>
        /// Copies nothing locally; the base copy constructor carries all state.
        /// </summary>
        protected ResponseJsonMeta(ResponseJsonMeta original) : base(original)
        {
        }

        public ResponseJsonMeta() : base()
        {
        }
    }

    /// <summary>
    /// Every paging value is a nullable Int64. A value that was never set stays null rather than 0,
    /// and Equals treats null and 0 as different.
    /// </summary>
    public record ResponseJsonPagination : JsonBase, IEquatable<ResponseJsonPagination>
    {
        /// <summary>
        /// These readonly backing fields are written only by the init accessors and the copy
        /// constructor. After construction an instance never changes.
        /// </summary>
        private readonly Int64? Current_Page_;
        private readonly Int64? Total_Pages_;
        private readonly Int64? Total_Count_;
        private readonly Int64? Range_Start_;
        private readonly Int64? Range_End_;
        private readonly Int64? Range_Length_;
        private readonly Int64? Limit_Value_;
        private readonly Int64? Offset_Value_;

        protected override Type EqualityContract =>
            typeof(ResponseJsonPagination);

        public Int64? Current_Page
        {
            get =>
                Current_Page_;
            init =>
                Current_Page_ = value;
        }
    
        public Int64? Total_Pages
        {
            get =>
                Total_Pages_;
            init =>
                Total_Pages_ = value;
        }
    
        public Int64? Total_Count
        {
            get =>
                Total_Count_;
            init =>
                Total_Count_ = value;
        }
    
        public Int64? Range_Start
        {
            get =>
                Range_Start_;
            init =>
                Range_Start_ = value;
        }
    
        public Int64? Range_End
        {
            get =>
                Range_End_;
            init =>
                Range_End_ = value;
        }
    
        public Int64? Range_Length
        {
            get =>
                Range_Length_;
            init =>
                Range_Length_ = value;
        }
    
        public Int64? Limit_Value
        {
            get =>
                Limit_Value_;
            init =>
                Limit_Value_ = value;
        }
    
        public Int64? Offset_Value
        {
            get =>
                Offset_Value_;
            init =>
                Offset_Value_ = value;
        }

        /// <summary>
        /// Starts from the base builder and adds only Total_Pages and then Total_Count to the Data
        /// section. The other six values appear in ToString but not in this display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder builder) =>
            base.GetDebuggerDisplayBuilder(builder)
                .Data
                .AddExpression(
                    this.Total_Pages)
                .Data
                .AddExpression(
                    this.Total_Count)
        ;

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("ResponseJsonPagination");
            result.Append(" { ");
            // With only Current_Page = 2 set, the result reads "ResponseJsonPagination {
            // Current_Page = 2, Total_Pages = , ... Offset_Value =  }", plus whatever the base
            // printed first.
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The ", " separator is added only after base output, so the text never starts with a
            // stray comma.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Current_Page");
            builder.Append(" = ");
            // The Int64? is boxed for Append, and a null boxes to a null reference, which appends
            // nothing. An unset value therefore shows as "Current_Page = " with an empty value.
            builder.Append(this.Current_Page);
            builder.Append(", ");
            builder.Append("Total_Pages");
            builder.Append(" = ");
            builder.Append(this.Total_Pages);
            builder.Append(", ");
            builder.Append("Total_Count");
            builder.Append(" = ");
            builder.Append(this.Total_Count);
            builder.Append(", ");
            builder.Append("Range_Start");
            builder.Append(" = ");
            builder.Append(this.Range_Start);
            builder.Append(", ");
            builder.Append("Range_End");
            builder.Append(" = ");
            builder.Append(this.Range_End);
            builder.Append(", ");
            builder.Append("Range_Length");
            builder.Append(" = ");
            builder.Append(this.Range_Length);
            builder.Append(", ");
            builder.Append("Limit_Value");
            builder.Append(" = ");
            builder.Append(this.Limit_Value);
            builder.Append(", ");
            builder.Append("Offset_Value");
            builder.Append(" = ");
            builder.Append(this.Offset_Value);
            // Returns true in every case because the eight name/value pairs are always written.
            // ToString then always adds the space before the closing brace.
            return true;
        }

        /// <summary>
        /// Folds each field into the base hash in the same order that Equals compares them. Any
        /// field added to this record has to appear here, in Equals, in PrintMembers and in the
        /// copy constructor, so that two records Equals accepts still produce the same hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var __result = base.GetHashCode();
            // Each step multiplies the running value by -1521134295 and adds the field's hash. For
            // example, a base hash b and Current_Page = 3 give b * -1521134295 + 3, because an
            // Int64 of 3 hashes to 3. A null contributes 0 through
            // EqualityComparer<Int64?>.Default.
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Current_Page_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Total_Pages_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Total_Count_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Range_Start_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Range_End_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Range_Length_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Limit_Value_);
            __result = __result * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.Offset_Value_);
            return __result;
        }

        /// <summary>
        /// Compares all eight nullable values, so two pages differing only in Offset_Value are
        /// unequal.
        /// </summary>
        public virtual bool Equals(ResponseJsonPagination? other)
        {
            // && binds tighter than ||. The field checks therefore run only when base.Equals
            // returns true, and only then is other dereferenced.
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<Int64?>.Default.Equals(this.Current_Page_, other.Current_Page_)
                && EqualityComparer<Int64?>.Default.Equals(this.Total_Pages_, other.Total_Pages_)
                && EqualityComparer<Int64?>.Default.Equals(this.Total_Count_, other.Total_Count_)
                && EqualityComparer<Int64?>.Default.Equals(this.Range_Start_, other.Range_Start_)
                && EqualityComparer<Int64?>.Default.Equals(this.Range_End_, other.Range_End_)
                && EqualityComparer<Int64?>.Default.Equals(this.Range_Length_, other.Range_Length_)
                && EqualityComparer<Int64?>.Default.Equals(this.Limit_Value_, other.Limit_Value_)
                && EqualityComparer<Int64?>.Default.Equals(this.Offset_Value_, other.Offset_Value_);
        }

        /// <summary>
        /// Copies all eight values, so a `with` expression that changes one property keeps the
        /// other seven.
        /// </summary>
        protected ResponseJsonPagination(ResponseJsonPagination original) : base(original)
        {
            this.Current_Page_ = original.Current_Page_;
            this.Total_Pages_ = original.Total_Pages_;
            this.Total_Count_ = original.Total_Count_;
            this.Range_Start_ = original.Range_Start_;
            this.Range_End_ = original.Range_End_;
            this.Range_Length_ = original.Range_Length_;
            this.Limit_Value_ = original.Limit_Value_;
            this.Offset_Value_ = original.Offset_Value_;
        }

        /// <summary>
        /// Leaves every paging value null until the init accessors set it.
        /// </summary>
        public ResponseJsonPagination() : base()
        {
        }
    }

    /// <summary>
    /// An abstract list wrapper built on DisplayRecord rather than JsonBase. Subclasses must supply
    /// ToImmutableArray, so callers can pull the items without knowing the concrete response shape.
    /// </summary>
    public abstract record ListResponseJson<T> : DisplayRecord, IEquatable<ListResponseJson<T>>
    {
        /// <summary>
        /// A null return means the response held no list at all, which is distinct from an empty
        /// array.
        /// </summary>
        public abstract Nullable<ImmutableArray<T>> ToImmutableArray();

        protected override Type EqualityContract =>
            typeof(ListResponseJson<T>);

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("ListResponseJson");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Adds nothing beyond DisplayRecord's output, because this level has no fields.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// With no fields here, equality reduces to the reference check or DisplayRecord's Equals.
        /// </summary>
        public virtual bool Equals(ListResponseJson<T>? other)
        {
            return ReferenceEquals(this, other) || base.Equals(other);
        }

        /// <summary>
        /// Only passes the original to DisplayRecord, because there is no state to copy here.
        /// </summary>
        protected ListResponseJson(ListResponseJson<T> original) : base(original)
        {
        }

        /// <summary>
        /// Protected because the type is abstract; only derived records construct it.
        /// </summary>
        protected ListResponseJson() : base()
        {
        }
    }

    /// <summary>
    /// Pairs a meta block and a pagination block with the item array, and exposes that array
    /// through ToImmutableArray.
    /// </summary>
    public record ResultsResponseJson<T> : ListResponseJson<T>, IEquatable<ResultsResponseJson<T>>
    {
        /// <summary>
        /// Meta_ and Pagination_ stay null when not set. Equality and hashing compare them through
        /// their own typed Equals and GetHashCode via EqualityComparer.Default.
        /// </summary>
        private readonly ResponseJsonMeta Meta_;
        private readonly ResponseJsonPagination Pagination_;
        /// <summary>
        /// The Nullable wrapper keeps "no results" (null) apart from an empty
        /// ImmutableArray&lt;T&gt;.
        /// </summary>
        private readonly Nullable<ImmutableArray<T>> Results_;

        protected override Type EqualityContract =>
            typeof(ResultsResponseJson<T>);

        public ResponseJsonMeta Meta
        {
            get =>
                Meta_;
            init =>
                Meta_ = value;
        }
    
        public ResponseJsonPagination Pagination
        {
            get =>
                Pagination_;
            init =>
                Pagination_ = value;
        }
    
        public Nullable<ImmutableArray<T>> Results
        {
            get =>
                Results_;
            init =>
                Results_ = value;
        }

        /// <summary>
        /// Hands back the stored array with no copy. A response whose Results was never set yields
        /// null.
        /// </summary>
        public override Nullable<ImmutableArray<T>> ToImmutableArray() =>
            this.Results;

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("ResultsResponseJson");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Meta and Pagination print through their own ToString, so a filled response nests text
        /// such as "Pagination = ResponseJsonPagination { ... }".
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(Meta));
            builder.Append(" = ");
            builder.Append(this.Meta);
            builder.Append(", ");
            builder.Append(nameof(Pagination));
            builder.Append(" = ");
            builder.Append(this.Pagination);
            builder.Append(", ");
            builder.Append(nameof(Results));
            builder.Append(" = ");
            // A null Results appends nothing and leaves "Results = " with an empty value.
            builder.Append(this.Results);
            return true;
        }

        /// <summary>
        /// Follows the same multiply-and-add pattern as the pagination record. Null Meta or
        /// Pagination contributes 0.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var __result = base.GetHashCode();
            __result = __result * -1521134295 + EqualityComparer<ResponseJsonMeta?>.Default.GetHashCode(this.Meta_);
            __result = __result * -1521134295 + EqualityComparer<ResponseJsonPagination?>.Default.GetHashCode(this.Pagination_);
            // ImmutableArray<T> equality and hashing work on the underlying array reference, not
            // its elements. Two responses holding equal items in separately built arrays therefore
            // hash and compare differently.
            __result = __result * -1521134295 + EqualityComparer<Nullable<ImmutableArray<T>>>.Default.GetHashCode(this.Results_);
            return __result;
        }

        /// <summary>
        /// Meta and Pagination are compared by value through their typed Equals, but Results is
        /// compared by array reference, as in GetHashCode.
        /// </summary>
        public virtual bool Equals(ResultsResponseJson<T>? other)
        {
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<ResponseJsonMeta?>.Default.Equals(this.Meta_, other.Meta_)
                && EqualityComparer<ResponseJsonPagination?>.Default.Equals(this.Pagination_, other.Pagination_)
                && EqualityComparer<Nullable<ImmutableArray<T>>>.Default.Equals(this.Results_, other.Results_);
        }

        /// <summary>
        /// The copy shares the same Meta and Pagination instances and the same underlying results
        /// array. All of them are init-only, so neither record can change them through these
        /// properties.
        /// </summary>
        protected ResultsResponseJson(ResultsResponseJson<T> original) : base(original)
        {
            this.Meta_ = original.Meta_;
            this.Pagination_ = original.Pagination_;
            this.Results_ = original.Results_;
        }

        public ResultsResponseJson() : base()
        {
        }
    }

    /// <summary>
    /// A light category reference holding only the owner's kind and numeric id, next to whatever
    /// JsonBase&lt;Int64&gt; supplies.
    /// </summary>
    public record EventCategorySummaryJson : JsonBase<Int64>, IEquatable<EventCategorySummaryJson>
    {
        private readonly String Owner_Type_;
        /// <summary>
        /// A non-nullable Int64, so an unset Owner_Id reads as 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private readonly Int64 Owner_Id_;

        protected override Type EqualityContract =>
            typeof(EventCategorySummaryJson);

        public String Owner_Type
        {
            get =>
                Owner_Type_;
            init =>
                Owner_Type_ = value;
        }
    
        public Int64 Owner_Id
        {
            get =>
                Owner_Id_;
            init =>
                Owner_Id_ = value;
        }

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("EventCategorySummaryJson");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Writes Owner_Type and then Owner_Id after any base output. A null Owner_Type appends
        /// nothing.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(Owner_Type));
            builder.Append(" = ");
            builder.Append(this.Owner_Type);
            builder.Append(", ");
            builder.Append(nameof(Owner_Id));
            builder.Append(" = ");
            builder.Append(this.Owner_Id);
            return true;
        }

        /// <summary>
        /// EqualityComparer&lt;String&gt;.Default hashes strings by ordinal value and gives 0 for
        /// null. Owner types that differ only in letter case therefore usually hash differently.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var __result = base.GetHashCode();
            __result = __result * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Owner_Type_);
            __result = __result * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.Owner_Id_);
            return __result;
        }

        /// <summary>
        /// The string check is ordinal and case-sensitive, so "User" and "user" make the records
        /// unequal.
        /// </summary>
        public virtual bool Equals(EventCategorySummaryJson? other)
        {
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<String>.Default.Equals(this.Owner_Type_, other.Owner_Type_)
                && EqualityComparer<Int64>.Default.Equals(this.Owner_Id_, other.Owner_Id_);
        }

        /// <summary>
        /// Copies the string reference and the id. Strings are immutable, so sharing them cannot
        /// leak changes.
        /// </summary>
        protected EventCategorySummaryJson(EventCategorySummaryJson original) : base(original)
        {
            this.Owner_Type_ = original.Owner_Type_;
            this.Owner_Id_ = original.Owner_Id_;
        }

        public EventCategorySummaryJson() : base()
        {
        }
    }

    /// <summary>
    /// A full category record. Nullable and non-nullable members sit side by side: a missing
    /// Duration stays null, while a missing Duration_Minutes, Active or Owner_Id falls back to 0 or
    /// false.
    /// </summary>
    public record EventCategoryJson : JsonBase<Int64>, IEquatable<EventCategoryJson>
    {
        private readonly String Name_;
        private readonly String Description_;
        /// <summary>
        /// Nothing here relates Duration to Duration_Minutes. Each is stored, printed and compared
        /// on its own.
        /// </summary>
        private readonly Nullable<Int64> Duration_;
        private readonly Int64 Duration_Minutes_;
        private readonly Boolean Active_;
        private readonly String Booking_Url_;
        private readonly Int64 Owner_Id_;
        /// <summary>
        /// Nested custom field definitions. Equality compares the array reference, not each
        /// definition, as with any ImmutableArray.
        /// </summary>
        private readonly Nullable<ImmutableArray<EventCategoryJsonCustomFieldDefinition>> Custom_Fields_;

        protected override Type EqualityContract =>
            typeof(EventCategoryJson);

        public String Name
        {
            get =>
                Name_;
            init =>
                Name_ = value;
        }
    
        public String Description
        {
            get =>
                Description_;
            init =>
                Description_ = value;
        }
    
        public Nullable<Int64> Duration
        {
            get =>
                Duration_;
            init =>
                Duration_ = value;
        }
    
        public Int64 Duration_Minutes
        {
            get =>
                Duration_Minutes_;
            init =>
                Duration_Minutes_ = value;
        }
    
        public Boolean Active
        {
            get =>
                Active_;
            init =>
                Active_ = value;
        }
    
        public String Booking_Url
        {
            get =>
                Booking_Url_;
            init =>
                Booking_Url_ = value;
        }
    
        public Int64 Owner_Id
        {
            get =>
                Owner_Id_;
            init =>
                Owner_Id_ = value;
        }
    
        public Nullable<ImmutableArray<EventCategoryJsonCustomFieldDefinition>> Custom_Fields
        {
            get =>
                Custom_Fields_;
            init =>
                Custom_Fields_ = value;
        }

        /// <summary>
        /// Shows only Name in the Data section after the base output, so the debugger hides
        /// duration, status and the custom fields.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder builder) =>
            base.GetDebuggerDisplayBuilder(builder)
                .Data
                .Add(this.Name)
        ;

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("EventCategoryJson");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Prints all eight members in declaration order, each preceded by ", " after the first,
        /// then returns true so ToString adds the closing space.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(this.Name);
            builder.Append(", ");
            builder.Append(nameof(Description));
            builder.Append(" = ");
            builder.Append(this.Description);
            builder.Append(", ");
            builder.Append(nameof(Duration));
            builder.Append(" = ");
            builder.Append(this.Duration);
            builder.Append(", ");
            builder.Append(nameof(Duration_Minutes));
            builder.Append(" = ");
            builder.Append(this.Duration_Minutes);
            builder.Append(", ");
            builder.Append(nameof(Active));
            builder.Append(" = ");
            builder.Append(this.Active);
            builder.Append(", ");
            builder.Append(nameof(Booking_Url));
            builder.Append(" = ");
            builder.Append(this.Booking_Url);
            builder.Append(", ");
            builder.Append(nameof(Owner_Id));
            builder.Append(" = ");
            builder.Append(this.Owner_Id);
            builder.Append(", ");
            builder.Append(nameof(Custom_Fields));
            builder.Append(" = ");
            // A null Custom_Fields appends nothing, leaving "Custom_Fields = " with an empty
            // value.
            builder.Append(this.Custom_Fields);
            return true;
        }

        /// <summary>
        /// Field order here matches Equals. The Boolean Active_ hashes to 1 for true and 0 for
        /// false before it is folded in.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var __result = base.GetHashCode();
            __result = __result * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Name_);
            __result = __result * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Description_);
            __result = __result * -1521134295 + EqualityComparer<Nullable<Int64>>.Default.GetHashCode(this.Duration_);
            __result = __result * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.Duration_Minutes_);
            __result = __result * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.Active_);
            __result = __result * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Booking_Url_);
            __result = __result * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.Owner_Id_);
            // The custom field array contributes its underlying array reference's hash, not a hash
            // of the definitions.
            __result = __result * -1521134295 + EqualityComparer<Nullable<ImmutableArray<EventCategoryJsonCustomFieldDefinition>>>.Default.GetHashCode(this.Custom_Fields_);
            return __result;
        }

        /// <summary>
        /// All eight members must match after the base check. Name, Description and Booking_Url are
        /// compared ordinally and case-sensitively.
        /// </summary>
        public virtual bool Equals(EventCategoryJson? other)
        {
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<String>.Default.Equals(this.Name_, other.Name_)
                && EqualityComparer<String>.Default.Equals(this.Description_, other.Description_)
                && EqualityComparer<Nullable<Int64>>.Default.Equals(this.Duration_, other.Duration_)
                && EqualityComparer<Int64>.Default.Equals(this.Duration_Minutes_, other.Duration_Minutes_)
                && EqualityComparer<Boolean>.Default.Equals(this.Active_, other.Active_)
                && EqualityComparer<String>.Default.Equals(this.Booking_Url_, other.Booking_Url_)
                && EqualityComparer<Int64>.Default.Equals(this.Owner_Id_, other.Owner_Id_)
                && EqualityComparer<Nullable<ImmutableArray<EventCategoryJsonCustomFieldDefinition>>>.Default.Equals(this.Custom_Fields_, other.Custom_Fields_);
        }

        /// <summary>
        /// Copies every backing field. The custom field array struct is copied, but it still points
        /// at the same underlying array.
        /// </summary>
        protected EventCategoryJson(EventCategoryJson original) : base(original)
        {
            this.Name_ = original.Name_;
            this.Description_ = original.Description_;
            this.Duration_ = original.Duration_;
            this.Duration_Minutes_ = original.Duration_Minutes_;
            this.Active_ = original.Active_;
            this.Booking_Url_ = original.Booking_Url_;
            this.Owner_Id_ = original.Owner_Id_;
            // After a `with` expression both records share one definitions array, so their
            // Custom_Fields compare equal by reference.
            this.Custom_Fields_ = original.Custom_Fields_;
        }

        /// <summary>
        /// Leaves strings and the custom field array null, and numeric and Boolean members at 0 and
        /// false.
        /// </summary>
        public EventCategoryJson() : base()
        {
        }
    }

    /// <summary>
    /// One custom question on a category, holding its label, format, enabled and required flags,
    /// order, an allow-other flag and optional fixed answers.
    /// </summary>
    public record EventCategoryJsonCustomFieldDefinition : JsonBase<Int64>, IEquatable<EventCategoryJsonCustomFieldDefinition>
    {
        private readonly String Name_;
        private readonly EventCategoryJsonCustomFieldDefinitionFormat Format_;
        private readonly Boolean Enabled_;
        private readonly Boolean Required_;
        /// <summary>
        /// A non-nullable Int64, so an unset Position reads as 0.
        /// </summary>
        private readonly Int64 Position_;
        private readonly Boolean Include_Other_;
        /// <summary>
        /// Null means no choice list was present, which is distinct from an empty list. Equality
        /// compares the array reference.
        /// </summary>
        private readonly Nullable<ImmutableArray<String>> Answer_Choices_;

        protected override Type EqualityContract =>
            typeof(EventCategoryJsonCustomFieldDefinition);

        public String Name
        {
            get =>
                Name_;
            init =>
                Name_ = value;
        }
    
        public EventCategoryJsonCustomFieldDefinitionFormat Format
        {
            get =>
                Format_;
            init =>
                Format_ = value;
        }
    
        public Boolean Enabled
        {
            get =>
                Enabled_;
            init =>
                Enabled_ = value;
        }
    
        public Boolean Required
        {
            get =>
                Required_;
            init =>
                Required_ = value;
        }
    
        public Int64 Position
        {
            get =>
                Position_;
            init =>
                Position_ = value;
        }
    
        public Boolean Include_Other
        {
            get =>
                Include_Other_;
            init =>
                Include_Other_ = value;
        }
    
        public Nullable<ImmutableArray<String>> Answer_Choices
        {
            get =>
                Answer_Choices_;
            init =>
                Answer_Choices_ = value;
        }

        /// <summary>
        /// Places Format in the Type section, Name in the Data section and the Enabled flag in the
        /// Status section through IsEnabled, after whatever the base builder holds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder builder) =>
            base.GetDebuggerDisplayBuilder(builder)
                .Type
                .Add(this.Format)
                .Data
                .Add(this.Name)
                .Status
                .IsEnabled(this.Enabled)
        ;

        public override String ToString()
        {
            var result = new StringBuilder();
            result.Append("EventCategoryJsonCustomFieldDefinition");
            result.Append(" { ");
            if (this.PrintMembers(result))
                result.Append(' ');
            result.Append('}');
            return result.ToString();
        }

        /// <summary>
        /// Writes all seven members in declaration order and always returns true. Format prints
        /// through its own ToString.
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(this.Name);
            builder.Append(", ");
            builder.Append(nameof(Format));
            builder.Append(" = ");
            builder.Append(this.Format);
            builder.Append(", ");
            builder.Append(nameof(Enabled));
            builder.Append(" = ");
            builder.Append(this.Enabled);
            builder.Append(", ");
            builder.Append(nameof(Required));
            builder.Append(" = ");
            builder.Append(this.Required);
            builder.Append(", ");
            builder.Append(nameof(Position));
            builder.Append(" = ");
            builder.Append(this.Position);
            builder.Append(", ");
            builder.Append(nameof(Include_Other));
            builder.Append(" = ");
            builder.Append(this.Include_Other);
            builder.Append(", ");
            builder.Append(nameof(Answer_Choices));
            builder.Append(" = ");
            builder.Append(this.Answer_Choices);
            return true;
        }

        /// <summary>
        /// Three Boolean members each fold in 1 or 0. Swapping Enabled and Required values
        /// therefore changes the hash, because the multiplier gives each position a different
        /// weight.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var __result = base.GetHashCode();
            __result = __result * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.Name_);
            __result = __result * -1521134295 + EqualityComparer<EventCategoryJsonCustomFieldDefinitionFormat>.Default.GetHashCode(this.Format_);
            __result = __result * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.Enabled_);
            __result = __result * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.Required_);
            __result = __result * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.Position_);
            __result = __result * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.Include_Other_);
            __result = __result * -1521134295 + EqualityComparer<Nullable<ImmutableArray<String>>>.Default.GetHashCode(this.Answer_Choices_);
            return __result;
        }

        /// <summary>
        /// All seven fields must match after the base check. Answer_Choices matches only when both
        /// are null or both point at the same underlying array.
        /// </summary>
        public virtual bool Equals(EventCategoryJsonCustomFieldDefinition? other)
        {
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<String>.Default.Equals(this.Name_, other.Name_)
                && EqualityComparer<EventCategoryJsonCustomFieldDefinitionFormat>.Default.Equals(this.Format_, other.Format_)
                && EqualityComparer<Boolean>.Default.Equals(this.Enabled_, other.Enabled_)
                && EqualityComparer<Boolean>.Default.Equals(this.Required_, other.Required_)
                && EqualityComparer<Int64>.Default.Equals(this.Position_, other.Position_)
                && EqualityComparer<Boolean>.Default.Equals(this.Include_Other_, other.Include_Other_)
                && EqualityComparer<Nullable<ImmutableArray<String>>>.Default.Equals(this.Answer_Choices_, other.Answer_Choices_);
        }

        /// <summary>
        /// Copies all seven fields. The Answer_Choices struct copy keeps pointing at the original
        /// array.
        /// </summary>
        protected EventCategoryJsonCustomFieldDefinition(EventCategoryJsonCustomFieldDefinition original) : base(original)
        {
            this.Name_ = original.Name_;
            this.Format_ = original.Format_;
            this.Enabled_ = original.Enabled_;
            this.Required_ = original.Required_;
            this.Position_ = original.Position_;
            this.Include_Other_ = original.Include_Other_;
            this.Answer_Choices_ = original.Answer_Choices_;
        }

        /// <summary>
        /// Leaves Name and Answer_Choices null, Position at 0 and the three flags false; Format
        /// keeps its type's default value.
        /// </summary>
        public EventCategoryJsonCustomFieldDefinition() : base()
        {
        }
    }
}
