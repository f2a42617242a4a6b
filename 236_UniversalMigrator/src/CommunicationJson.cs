/*
 * Holds one communication's data as an immutable record: a user id, matter and timekeeper
 * references, sender, To, Cc and Bcc fields, a subject and three body variants, an attachment
 * list, receive and delete dates, and several flags. Each value is an init-only property over a
 * private readonly field. Equals, GetHashCode, PrintMembers and the copy constructor each defer to
 * JsonBase<Int64> first, then walk the same fields in the same order. A new field must be added to
 * all four, or equal instances could hash or print differently, or a with-copy could lose the
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using UniversalMigrator.Connectivity.CosmoLex.Json;
using UniversalMigrator.Data;

namespace
    UniversalMigrator.Connectivity.CosmoLex.Json
{
    /// <summary>
    /// Deriving from JsonBase&lt;Int64&gt; means every comparison, hash and printout starts with
    /// the base members, so two instances match only if the base part and every field below match.
    /// Because this is a record, a with expression clones through the protected copy constructor
    /// and then runs the given init accessors on the clone.
    /// </summary>
    public record
    CommunicationJson
    : JsonBase<Int64>,
        IEquatable<CommunicationJson>
    {
        /// <summary>
        /// Not nullable, so an instance built without setting UserId holds 0, and that 0 takes part
        /// in equality and hashing like any other value.
        /// </summary>
        private readonly Int64 UserIdValue;

        /// <summary>
        /// The init accessor may write the readonly field because it runs only during construction,
        /// from an object initializer or a with expression; after that the value cannot change.
        /// </summary>
        public Int64
        UserId
        {
            get
            {
                return UserIdValue;
            }
            init
            {
                UserIdValue =
                value;
            }
        }

        /// <summary>
        /// Compared by the default string comparer, which is ordinal and case-sensitive, so "A1"
        /// and "a1" make two instances unequal.
        /// </summary>
        private readonly String? MatterIdValue;

        public String?
        MatterId
        {
            get
            {
                return MatterIdValue;
            }
            init
            {
                MatterIdValue =
                value;
            }
        }

        /// <summary>
        /// Typed as Object?, so equality uses the stored object's own Equals. A boxed Int64 5 and a
        /// boxed Int32 5 are not equal, because Int64.Equals(Object) requires an Int64. Printing
        /// writes the object's ToString result.
        /// </summary>
        private readonly Object? TimeKeeperIdValue;

        public Object?
        TimeKeeperId
        {
            get
            {
                return TimeKeeperIdValue;
            }
            init
            {
                TimeKeeperIdValue =
                value;
            }
        }

        /// <summary>
        /// FromName and FromEmailAddress are separate strings; nothing here keeps them consistent
        /// or checks the address format.
        /// </summary>
        private readonly String? FromNameValue;

        public String?
        FromName
        {
            get
            {
                return FromNameValue;
            }
            init
            {
                FromNameValue =
                value;
            }
        }

        private readonly String? FromEmailAddressValue;

        public String?
        FromEmailAddress
        {
            get
            {
                return FromEmailAddressValue;
            }
            init
            {
                FromEmailAddressValue =
                value;
            }
        }

        /// <summary>
        /// Nullable, so an unset value (null) and 0 are distinct for equality and hashing;
        /// PrintMembers shows null as nothing after "DaysInTrash = ".
        /// </summary>
        private readonly Int64? DaysInTrashValue;

        public Int64?
        DaysInTrash
        {
            get
            {
                return DaysInTrashValue;
            }
            init
            {
                DaysInTrashValue =
                value;
            }
        }

        /// <summary>
        /// Cc, CcName and CcEmailAddress are three independent strings; none is derived from
        /// another, and any may be null while the others are set. The To and Bcc groups below work
        /// the same way.
        /// </summary>
        private readonly String? CcValue;

        public String?
        Cc
        {
            get
            {
                return CcValue;
            }
            init
            {
                CcValue =
                value;
            }
        }

        private readonly String? CcNameValue;

        public String?
        CcName
        {
            get
            {
                return CcNameValue;
            }
            init
            {
                CcNameValue =
                value;
            }
        }

        private readonly String? CcEmailAddressValue;

        public String?
        CcEmailAddress
        {
            get
            {
                return CcEmailAddressValue;
            }
            init
            {
                CcEmailAddressValue =
                value;
            }
        }

        /// <summary>
        /// Compared and hashed as one whole string; several recipients in one value are not split
        /// or normalized, so a difference in order or spacing makes instances unequal.
        /// </summary>
        private readonly String? ToValue;

        public String?
        To
        {
            get
            {
                return ToValue;
            }
            init
            {
                ToValue =
                value;
            }
        }

        private readonly String? ToNameValue;

        public String?
        ToName
        {
            get
            {
                return ToNameValue;
            }
            init
            {
                ToNameValue =
                value;
            }
        }

        private readonly String? ToEmailAddressValue;

        public String?
        ToEmailAddress
        {
            get
            {
                return ToEmailAddressValue;
            }
            init
            {
                ToEmailAddressValue =
                value;
            }
        }

        private readonly String? BccValue;

        public String?
        Bcc
        {
            get
            {
                return BccValue;
            }
            init
            {
                BccValue =
                value;
            }
        }

        private readonly String? BccNameValue;

        public String?
        BccName
        {
            get
            {
                return BccNameValue;
            }
            init
            {
                BccNameValue =
                value;
            }
        }

        private readonly String? BccEmailAddressValue;

        public String?
        BccEmailAddress
        {
            get
            {
                return BccEmailAddressValue;
            }
            init
            {
                BccEmailAddressValue =
                value;
            }
        }

        /// <summary>
        /// Subject is the one field that GetDebuggerDisplayBuilder also adds to the debugger
        /// display.
        /// </summary>
        private readonly String? SubjectValue;

        public String?
        Subject
        {
            get
            {
                return SubjectValue;
            }
            init
            {
                SubjectValue =
                value;
            }
        }

        /// <summary>
        /// Body, Html and Text are independent strings, and IsHtml is not checked against which of
        /// them is filled in. All three enter equality, hashing and printing in full, so large
        /// bodies make each comparison and ToString call correspondingly longer.
        /// </summary>
        private readonly String? BodyValue;

        public String?
        Body
        {
            get
            {
                return BodyValue;
            }
            init
            {
                BodyValue =
                value;
            }
        }

        private readonly String? HtmlValue;

        public String?
        Html
        {
            get
            {
                return HtmlValue;
            }
            init
            {
                HtmlValue =
                value;
            }
        }

        private readonly String? TextValue;

        public String?
        Text
        {
            get
            {
                return TextValue;
            }
            init
            {
                TextValue =
                value;
            }
        }

        /// <summary>
        /// Nullable ImmutableArray, so null (no list) is distinct from an empty array.
        /// ImmutableArray equality and hashing compare the underlying array reference, not the
        /// elements. Two instances holding equal attachments in different arrays are therefore
        /// unequal, while a with-copy, which shares the array, stays equal.
        /// </summary>
        private readonly ImmutableArray<CommunicationAttachmentJson>? AttachmentInfoValue;

        public ImmutableArray<CommunicationAttachmentJson>?
        AttachmentInfo
        {
            get
            {
                return AttachmentInfoValue;
            }
            init
            {
                AttachmentInfoValue =
                value;
            }
        }

        /// <summary>
        /// EmailIdentifier, EmailHeaderGuid and InReplyToHeader are all free-form strings; nothing
        /// here parses them or links a reply to another instance.
        /// </summary>
        private readonly String? EmailIdentifierValue;

        public String?
        EmailIdentifier
        {
            get
            {
                return EmailIdentifierValue;
            }
            init
            {
                EmailIdentifierValue =
                value;
            }
        }

        /// <summary>
        /// Not nullable, so an unset value is default(DateTime), which is DateTime.MinValue.
        /// DateTime equality and hashing use ticks only and ignore Kind, so a UTC value and a local
        /// value with the same ticks count as equal.
        /// </summary>
        private readonly DateTime ReceiveDateTimeValue;

        public DateTime
        ReceiveDateTime
        {
            get
            {
                return ReceiveDateTimeValue;
            }
            init
            {
                ReceiveDateTimeValue =
                value;
            }
        }

        /// <summary>
        /// Backs the IsHtml property; equality and hashing use this field, while PrintMembers
        /// prints the label IsHtml.
        /// </summary>
        private readonly Boolean IsHTMLValue;

        public Boolean
        IsHtml
        {
            get
            {
                return IsHTMLValue;
            }
            init
            {
                IsHTMLValue =
                value;
            }
        }

        /// <summary>
        /// Deleted and DeletedDate are independent. DeletedDate stays DateTime.MinValue when never
        /// set, whether Deleted is true or false, and neither is checked against DaysInTrash.
        /// </summary>
        private readonly Boolean DeletedValue;

        public Boolean
        Deleted
        {
            get
            {
                return DeletedValue;
            }
            init
            {
                DeletedValue =
                value;
            }
        }

        private readonly DateTime DeletedDateValue;

        public DateTime
        DeletedDate
        {
            get
            {
                return DeletedDateValue;
            }
            init
            {
                DeletedDateValue =
                value;
            }
        }

        /// <summary>
        /// Set on its own and never compared with AttachmentInfo, so it can be true while
        /// AttachmentInfo is null or empty.
        /// </summary>
        private readonly Boolean HasAttachmentValue;

        public Boolean
        HasAttachment
        {
            get
            {
                return HasAttachmentValue;
            }
            init
            {
                HasAttachmentValue =
                value;
            }
        }

        /// <summary>
        /// Backs the SystemGenerated property; the printout uses the label SystemGenerated.
        /// </summary>
        private readonly Boolean IsSystemGeneratedValue;

        public Boolean
        SystemGenerated
        {
            get
            {
                return IsSystemGeneratedValue;
            }
            init
            {
                IsSystemGeneratedValue =
                value;
            }
        }

        /// <summary>
        /// Backs EmailHeaderGuid. It is stored as a string, so it is compared as text rather than
        /// as a Guid value, and letter case matters.
        /// </summary>
        private readonly String? EmailHeaderGUIDValue;

        public String?
        EmailHeaderGuid
        {
            get
            {
                return EmailHeaderGUIDValue;
            }
            init
            {
                EmailHeaderGUIDValue =
                value;
            }
        }

        /// <summary>
        /// Backs InReplyToHeader and is printed under that label.
        /// </summary>
        private readonly String? InReplyToValue;

        public String?
        InReplyToHeader
        {
            get
            {
                return InReplyToValue;
            }
            init
            {
                InReplyToValue =
                value;
            }
        }

        /// <summary>
        /// Starts from the base type's debugger display, adds Subject to its Data part and returns
        /// the result of that Add call. A null Subject is passed on unchanged.
        /// </summary>
        public override
        System.DisplayBuilder
        GetDebuggerDisplayBuilder
        (
            System.DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(Subject);
        }

        /// <summary>
        /// Wraps the PrintMembers output in the type name and braces, for example
        /// "CommunicationJson { &lt;base members&gt;, UserId = 5, MatterId = , ... }", where a null
        /// string leaves nothing after its equals sign.
        /// </summary>
        public override
        String
        ToString()
        {
            StringBuilder stringBuilder =
            new();
            stringBuilder.Append("CommunicationJson");
            stringBuilder.Append(" { ");
            // This class's PrintMembers always returns true, so the space before the closing brace
            // is always written.
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Appends the base members first, then every field of this type as "Name = value" pairs
        /// separated by ", ", using property names such as IsHtml and InReplyToHeader rather than
        /// the field names.
        /// </summary>
        protected override
        Boolean
        PrintMembers
        (
            StringBuilder
            builder)
        {
            // Adds the separator only when the base wrote something, so the text never starts with
            // a stray comma.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("UserId = ");
            builder.Append(UserId.ToString());
            builder.Append(", MatterId = ");
            // StringBuilder.Append with a null string appends nothing, so a missing MatterId
            // prints as "MatterId = " followed directly by the next comma.
            builder.Append(MatterId);
            builder.Append(", TimeKeeperId = ");
            // Append(Object) writes the object's ToString result and writes nothing for null.
            builder.Append(TimeKeeperId);
            builder.Append(", FromName = ");
            builder.Append(FromName);
            builder.Append(", FromEmailAddress = ");
            builder.Append(FromEmailAddress);
            builder.Append(", DaysInTrash = ");
            // Nullable ToString returns an empty string when there is no value, so a null
            // DaysInTrash prints the same way the null strings do.
            builder.Append(DaysInTrash.ToString());
            builder.Append(", Cc = ");
            builder.Append(Cc);
            builder.Append(", CcName = ");
            builder.Append(CcName);
            builder.Append(", CcEmailAddress = ");
            builder.Append(CcEmailAddress);
            builder.Append(", To = ");
            builder.Append(To);
            builder.Append(", ToName = ");
            builder.Append(ToName);
            builder.Append(", ToEmailAddress = ");
            builder.Append(ToEmailAddress);
            builder.Append(", Bcc = ");
            builder.Append(Bcc);
            builder.Append(", BccName = ");
            builder.Append(BccName);
            builder.Append(", BccEmailAddress = ");
            builder.Append(BccEmailAddress);
            builder.Append(", Subject = ");
            builder.Append(Subject);
            builder.Append(", Body = ");
            builder.Append(Body);
            builder.Append(", Html = ");
            builder.Append(Html);
            builder.Append(", Text = ");
            builder.Append(Text);
            builder.Append(", AttachmentInfo = ");
            builder.Append(AttachmentInfo.ToString());
            builder.Append(", EmailIdentifier = ");
            builder.Append(EmailIdentifier);
            builder.Append(", ReceiveDateTime = ");
            // DateTime.ToString() uses the current culture, so the same instance prints
            // differently under different regional settings; the dates are not written in a
            // round-trip format.
            builder.Append(ReceiveDateTime.ToString());
            builder.Append(", IsHtml = ");
            builder.Append(IsHtml.ToString());
            builder.Append(", Deleted = ");
            builder.Append(Deleted.ToString());
            builder.Append(", DeletedDate = ");
            builder.Append(DeletedDate.ToString());
            builder.Append(", HasAttachment = ");
            builder.Append(HasAttachment.ToString());
            builder.Append(", SystemGenerated = ");
            builder.Append(SystemGenerated.ToString());
            builder.Append(", EmailHeaderGuid = ");
            builder.Append(EmailHeaderGuid);
            builder.Append(", InReplyToHeader = ");
            builder.Append(InReplyToHeader);
            // Always true because the UserId entry is always written, which is what tells ToString
            // to add the trailing space.
            return true;
        }

        /// <summary>
        /// Starts from the base hash and folds in each field in turn: multiply the running value by
        /// -1521134295, then add that field's default-comparer hash. Every field used in Equals
        /// appears here too, so equal instances hash equally. Changing the field order changes the
        /// number but keeps that rule.
        /// </summary>
        public override
        Int32
        GetHashCode()
        {
            Int32 hashCode =
                base.GetHashCode();
            // Example: with a base hash of 1 and UserId 5, the Int64 hash of 5 is 5, so the
            // running value becomes 1 * -1521134295 + 5 = -1521134290. In the default unchecked
            // context the product wraps around instead of throwing.
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Int64>
                .Default
                .GetHashCode(UserIdValue);
            // The ! only silences the nullable warning; a null MatterId is still passed to the
            // comparer unchanged.
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(MatterIdValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Object?>
                .Default
                .GetHashCode(TimeKeeperIdValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(FromNameValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(FromEmailAddressValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Int64?>
                .Default
                .GetHashCode(DaysInTrashValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(CcValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(CcNameValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(CcEmailAddressValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(ToValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(ToNameValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(ToEmailAddressValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(BccValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(BccNameValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(BccEmailAddressValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(SubjectValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(BodyValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(HtmlValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(TextValue!);
            // Hashes the nullable ImmutableArray by its underlying array reference, matching the
            // reference-based comparison in Equals.
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<ImmutableArray<CommunicationAttachmentJson>?>
                .Default
                .GetHashCode(AttachmentInfoValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(EmailIdentifierValue!);
            // DateTime hashes from ticks alone, which agrees with its Equals ignoring Kind.
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<DateTime>
                .Default
                .GetHashCode(ReceiveDateTimeValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Boolean>
                .Default
                .GetHashCode(IsHTMLValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Boolean>
                .Default
                .GetHashCode(DeletedValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<DateTime>
                .Default
                .GetHashCode(DeletedDateValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Boolean>
                .Default
                .GetHashCode(HasAttachmentValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<Boolean>
                .Default
                .GetHashCode(IsSystemGeneratedValue);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(EmailHeaderGUIDValue!);
            hashCode =
            hashCode *
                -1521134295 +
                EqualityComparer<String?>
                .Default
                .GetHashCode(InReplyToValue!);
            return hashCode;
        }

        /// <summary>
        /// Value equality. It is true for the same reference; otherwise the base part must match,
        /// and then each field is compared in declaration order, stopping at the first difference.
        /// Strings compare ordinally and case-sensitively, TimeKeeperId uses its own Equals, and
        /// AttachmentInfo compares by array reference.
        /// </summary>
        public
        virtual
        Boolean
        Equals
        (
            CommunicationJson?
            other)
        {
            // && binds tighter than ||, so this reads as ReferenceEquals(this, other) ||
            // (base.Equals(other) && every field equal). The other! dereference is reached only
            // after base.Equals(other) has returned true; the ! silences the nullable warning and
            // adds no check.
            return
                ReferenceEquals(
                    this,
                    other) ||
                base.Equals(
                    other) &&
                EqualityComparer<Int64>
                .Default
                .Equals(
                    UserIdValue,
                    other!.UserIdValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    MatterIdValue,
                    other.MatterIdValue) &&
                EqualityComparer<Object?>
                .Default
                .Equals(
                    TimeKeeperIdValue,
                    other.TimeKeeperIdValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    FromNameValue,
                    other.FromNameValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    FromEmailAddressValue,
                    other.FromEmailAddressValue) &&
                EqualityComparer<Int64?>
                .Default
                .Equals(
                    DaysInTrashValue,
                    other.DaysInTrashValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    CcValue,
                    other.CcValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    CcNameValue,
                    other.CcNameValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    CcEmailAddressValue,
                    other.CcEmailAddressValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    ToValue,
                    other.ToValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    ToNameValue,
                    other.ToNameValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    ToEmailAddressValue,
                    other.ToEmailAddressValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    BccValue,
                    other.BccValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    BccNameValue,
                    other.BccNameValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    BccEmailAddressValue,
                    other.BccEmailAddressValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    SubjectValue,
                    other.SubjectValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    BodyValue,
                    other.BodyValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    HtmlValue,
                    other.HtmlValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    TextValue,
                    other.TextValue) &&
                EqualityComparer<ImmutableArray<CommunicationAttachmentJson>?>
                .Default
                .Equals(
                    AttachmentInfoValue,
                    other.AttachmentInfoValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    EmailIdentifierValue,
                    other.EmailIdentifierValue) &&
                EqualityComparer<DateTime>
                .Default
                .Equals(
                    ReceiveDateTimeValue,
                    other.ReceiveDateTimeValue) &&
                EqualityComparer<Boolean>
                .Default
                .Equals(
                    IsHTMLValue,
                    other.IsHTMLValue) &&
                EqualityComparer<Boolean>
                .Default
                .Equals(
                    DeletedValue,
                    other.DeletedValue) &&
                EqualityComparer<DateTime>
                .Default
                .Equals(
                    DeletedDateValue,
                    other.DeletedDateValue) &&
                EqualityComparer<Boolean>
                .Default
                .Equals(
                    HasAttachmentValue,
                    other.HasAttachmentValue) &&
                EqualityComparer<Boolean>
                .Default
                .Equals(
                    IsSystemGeneratedValue,
                    other.IsSystemGeneratedValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    EmailHeaderGUIDValue,
                    other.EmailHeaderGUIDValue) &&
                EqualityComparer<String?>
                .Default
                .Equals(
                    InReplyToValue,
                    other.InReplyToValue);
        }

        /// <summary>
        /// Used by with expressions. The base copy constructor copies the base part, this body
        /// copies every field from original, and the with expression's init accessors then
        /// overwrite the chosen fields on the new instance. References are copied, not cloned, so
        /// strings, the TimeKeeperId object and the attachment array are shared with original.
        /// </summary>
        protected
        CommunicationJson
        (
            CommunicationJson
            original) :
            base(
                original)
        {
            // Each assignment mirrors one field. Leaving one out would give a with-copy that
            // field's default (0, null, false or DateTime.MinValue) instead of the original's
            // value.
            UserIdValue =
                original.UserIdValue;
            MatterIdValue =
                original.MatterIdValue;
            TimeKeeperIdValue =
                original.TimeKeeperIdValue;
            FromNameValue =
                original.FromNameValue;
            FromEmailAddressValue =
                original.FromEmailAddressValue;
            DaysInTrashValue =
                original.DaysInTrashValue;
            CcValue =
                original.CcValue;
            CcNameValue =
                original.CcNameValue;
            CcEmailAddressValue =
                original.CcEmailAddressValue;
            ToValue =
                original.ToValue;
            ToNameValue =
                original.ToNameValue;
            ToEmailAddressValue =
                original.ToEmailAddressValue;
            BccValue =
                original.BccValue;
            BccNameValue =
                original.BccNameValue;
            BccEmailAddressValue =
                original.BccEmailAddressValue;
            SubjectValue =
                original.SubjectValue;
            BodyValue =
                original.BodyValue;
            HtmlValue =
                original.HtmlValue;
            TextValue =
                original.TextValue;
            // Copies the nullable struct, and its array reference stays the same, so under the
            // reference-based comparison the copy stays equal to original.
            AttachmentInfoValue =
                original.AttachmentInfoValue;
            EmailIdentifierValue =
                original.EmailIdentifierValue;
            ReceiveDateTimeValue =
                original.ReceiveDateTimeValue;
            IsHTMLValue =
                original.IsHTMLValue;
            DeletedValue =
                original.DeletedValue;
            DeletedDateValue =
                original.DeletedDateValue;
            HasAttachmentValue =
                original.HasAttachmentValue;
            IsSystemGeneratedValue =
                original.IsSystemGeneratedValue;
            EmailHeaderGUIDValue =
                original.EmailHeaderGUIDValue;
            InReplyToValue =
                original.InReplyToValue;
        }

        /// <summary>
        /// Leaves every field at its default: UserId 0, references null, flags false and both dates
        /// DateTime.MinValue. Values can be given only through an object initializer on this
        /// constructor or a later with expression.
        /// </summary>
        public CommunicationJson()
        {
        }
    }
}
