/*
 * Defines records for a reminder and its notification method, all layered on JsonBase with a long
 * type argument. ReminderJson holds a duration, an optional next delivery time, a state, a
 * ReminderNotificationMethodJson and a polymorphic subject. That notification type extends
 * NotificationMethodJson with a user reference, so its text, hash and equality first run the
 * parent's logic over type, e-mail address and default flag. Every property is init-only, and with
 * expressions go through the protected copy constructors. Printing a ReminderJson nests the
 * notification method's own ToString output inside its braces.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json
{
    /// <summary>
    /// Notification channel made of a type, an e-mail address and an optional default flag; it is
    /// also the base of ReminderNotificationMethodJson.
    /// </summary>
    public record NotificationMethodJson : JsonBase<long, NotificationMethodJson>
    {
        private readonly NotificationMethodType type;
        private readonly String               emailAddress;
        private readonly Boolean?             isDefaultEmailAddress;

        /// <summary>
        /// Returns this exact type; ReminderNotificationMethodJson overrides it with its own type.
        /// </summary>
        protected override Type EqualityContract => typeof(NotificationMethodJson);

        public NotificationMethodType Type
        {
            get => type;
            init => type = value;
        }

        public String EMail_Address
        {
            get => emailAddress;
            init => emailAddress = value;
        }

        public Boolean? Is_Default_Email_Address
        {
            get => isDefaultEmailAddress;
            init => isDefaultEmailAddress = value;
        }

        /// <summary>
        /// Puts Type in the display's type section and EMail_Address in its data section;
        /// ReminderNotificationMethodJson inherits this unchanged.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                .Type.Add(Type)
                                                                                                .Data.Add(EMail_Address);

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("NotificationMethodJson");
            stringBuilderers.Append(" { ");

            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Type = ");

            builder.Append(this.Type.ToString());

            builder.Append(", EMail_Address = ");

            builder.Append(this.EMail_Address);

            builder.Append(", Is_Default_Email_Address = ");

            // A null flag prints as empty text, so the output reads "Is_Default_Email_Address = "
            // with nothing after it; true prints as "True".
            builder.Append(this.Is_Default_Email_Address.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds type, address and flag into the base hash in the same order Equals
                // compares them; a null address or flag adds 0 after the multiply.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<NotificationMethodType>.Default.GetHashCode(type);
                hashCode = (hashCode * -1521134295) + EqualityComparer<String>.Default.GetHashCode(emailAddress);
                hashCode = (hashCode * -1521134295) + EqualityComparer<Boolean?>.Default.GetHashCode(isDefaultEmailAddress);
                return hashCode;
            }
        }

        /// <summary>
        /// Identity first, then the base, type, address and flag in order; the address comparison
        /// is ordinal, so two methods whose addresses differ only in letter case are unequal.
        /// </summary>
        public virtual Boolean Equals(NotificationMethodJson? other) => (System.Object)this == other || ((base.Equals((JsonBase<System.Int64, NotificationMethodJson>)other) && EqualityComparer<NotificationMethodType>.Default.Equals(type, other.type)) && EqualityComparer<System.String>.Default.Equals(emailAddress, other.emailAddress)) && EqualityComparer<System.Boolean?>.Default.Equals(isDefaultEmailAddress, other.isDefaultEmailAddress);

        /// <summary>
        /// Copies the three fields for with expressions; ReminderNotificationMethodJson's copy
        /// constructor chains here for the inherited part.
        /// </summary>
        protected NotificationMethodJson(NotificationMethodJson original) : base(original)
        {
            type = original.type;
            emailAddress = original.emailAddress;
            isDefaultEmailAddress = original.isDefaultEmailAddress;
        }

        public NotificationMethodJson()
        {
        }
    }

    /// <summary>
    /// Reminder record whose notification method is the derived ReminderNotificationMethodJson and
    /// whose subject is a PolymorphicObjectJson&lt;long&gt;.
    /// </summary>
    public record ReminderJson : JsonBase<long, ReminderJson>
    {
        private readonly Int64                             duration;
        private readonly DateTimeOffset?                   nextDeliveryAt;
        private readonly ReminderState                     state;
        private readonly ReminderNotificationMethodJson    notificationMethod;
        private readonly PolymorphicObjectJson<long>       subject;

        protected override Type EqualityContract => typeof(ReminderJson);

        public Int64 Duration
        {
            get => duration;
            init => duration = value;
        }

        public DateTimeOffset? Next_Delivery_At
        {
            get => nextDeliveryAt;
            init => nextDeliveryAt = value;
        }

        public ReminderState State
        {
            get => state;
            init => state = value;
        }

        public ReminderNotificationMethodJson Notification_Method
        {
            get => notificationMethod;
            init => notificationMethod = value;
        }

        public PolymorphicObjectJson<long> Subject
        {
            get => subject;
            init => subject = value;
        }

        /// <summary>
        /// Only State is added to the debugger display, in its prefix section.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                .Prefix.Add(State);

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("ReminderJson");
            stringBuilderers.Append(" { ");

            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Duration = ");

            builder.Append(this.Duration.ToString());

            builder.Append(", Next_Delivery_At = ");

            // A null Next_Delivery_At prints as empty text, because Nullable's ToString returns an
            // empty string when no value is present.
            builder.Append(this.Next_Delivery_At.ToString());

            builder.Append(", State = ");

            builder.Append(this.State.ToString());

            builder.Append(", Notification_Method = ");

            // Appended as an object, so the nested record's ToString runs and its
            // "ReminderNotificationMethodJson { ... }" text appears here; a null method adds
            // nothing.
            builder.Append(this.Notification_Method);

            builder.Append(", Subject = ");

            builder.Append(this.Subject);
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Five fields are folded in order; with a running value h, each step yields h *
                // -1521134295 plus the field's hash, wrapping on overflow.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(duration);
                hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(nextDeliveryAt);
                hashCode = (hashCode * -1521134295) + EqualityComparer<ReminderState>.Default.GetHashCode(state);
                hashCode = (hashCode * -1521134295) + EqualityComparer<ReminderNotificationMethodJson>.Default.GetHashCode(notificationMethod);
                hashCode = (hashCode * -1521134295) + EqualityComparer<PolymorphicObjectJson<long>>.Default.GetHashCode(subject);
                return hashCode;
            }
        }

        /// <summary>
        /// Nested records are compared through their own Equals, so the notification method and
        /// subject are checked with those types' logic; a mismatch in duration ends the chain
        /// before the later fields are compared.
        /// </summary>
        public virtual Boolean Equals(ReminderJson? other) => (System.Object)this == other || ((((base.Equals((JsonBase<System.Int64, ReminderJson>)other) && EqualityComparer<Int64>.Default.Equals(duration, other.duration)) && EqualityComparer<DateTimeOffset?>.Default.Equals(nextDeliveryAt, other.nextDeliveryAt)) && EqualityComparer<ReminderState>.Default.Equals(state, other.state)) && EqualityComparer<ReminderNotificationMethodJson>.Default.Equals(notificationMethod, other.notificationMethod)) && EqualityComparer<PolymorphicObjectJson<long>>.Default.Equals(subject, other.subject);

        /// <summary>
        /// Shallow copy: the new reminder shares the notification method and subject objects with
        /// the original.
        /// </summary>
        protected ReminderJson(ReminderJson original) : base(original)
        {
            duration = original.duration;
            nextDeliveryAt = original.nextDeliveryAt;
            state = original.state;
            notificationMethod = original.notificationMethod;
            subject = original.subject;
        }

        public ReminderJson()
        {
        }
    }

    /// <summary>
    /// Adds a user reference to NotificationMethodJson; every inherited field prints, hashes and
    /// compares before it.
    /// </summary>
    public record ReminderNotificationMethodJson : NotificationMethodJson
    {
        private readonly IdReferenceJson<long, UserJson> userForReminder;

        protected override Type EqualityContract => typeof(ReminderNotificationMethodJson);

        public IdReferenceJson<long, UserJson> User_For_Reminder
        {
            get => userForReminder;
            init => userForReminder = value;
        }

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("ReminderNotificationMethodJson");
            stringBuilderers.Append(" { ");

            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The parent's PrintMembers always returns true, so ", " is always written before
            // User_For_Reminder.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("User_For_Reminder = ");

            builder.Append(this.User_For_Reminder);
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // base.GetHashCode already covers type, address and flag, so only the user
                // reference is folded in here.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<IdReferenceJson<long, UserJson>>.Default.GetHashCode(userForReminder);
                return hashCode;
            }
        }

        /// <summary>
        /// Casting other to NotificationMethodJson selects the parent's typed Equals, which checks
        /// the inherited fields before the user reference is compared.
        /// </summary>
        public virtual Boolean Equals(ReminderNotificationMethodJson? other) => (System.Object)this == other || (base.Equals((NotificationMethodJson)other) && EqualityComparer<IdReferenceJson<long, UserJson>>.Default.Equals(userForReminder, other.userForReminder));

        /// <summary>
        /// Chains to the parent copy constructor for the inherited fields, then copies the user
        /// reference itself.
        /// </summary>
        protected ReminderNotificationMethodJson(ReminderNotificationMethodJson original) : base(original)
        {
            userForReminder = original.userForReminder;
        }

        public ReminderNotificationMethodJson()
        {
        }
    }
}
