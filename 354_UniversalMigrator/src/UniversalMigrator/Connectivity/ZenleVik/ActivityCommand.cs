/*
 * Holds the six values of an activity command (name, description, billable flag, entry date, case
 * and staff) as immutable record fields, and turns them into the dynamic content returned by
 * GetNextContent. GetNextContent starts from the base command's ExpandoObject and adds each value
 * under a key taken from Resources, so the inherited keys come first. ToString and PrintMembers
 * build a text form in which the base prints its members first, then a label and value follow for
 * each field. Equals and GetHashCode cover the base state plus all six fields, in declaration
 * order.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik
{
    /// <summary>Command storing <c>ActivityName,Description,Billable,EntryDate,Case,Staff</c></summary>
    /// <seealso cref="T:CommandBase" />
    public partial record ActivityCommand : Command
    {
        /// <summary>
        /// The four scalar values are wrapped in Optional, and the parameterless constructor gives
        /// each a default instance; Case and Staff hold IdCommand references instead.
        /// </summary>
        private readonly Optional<string> _Activity_Name;
        private readonly Optional<string> _Description;
        private readonly Optional<bool> _Billable;
        private readonly Optional<DateTimeOffset?> _Entry_Date;
        private readonly IdCommand _Case;
        private readonly IdCommand _Staff;

        /// <summary>Constructor copying</summary>
        /// <param name="original">Original to copy values from</param>
        protected ActivityCommand(ActivityCommand original)
            : base(original)
        {
            // Copies every field from the original, so a with expression that names only some
            // properties keeps the rest unchanged.
            _Activity_Name = original._Activity_Name;
            _Description = original._Description;
            _Billable = original._Billable;
            _Entry_Date = original._Entry_Date;
            _Case = original._Case;
            _Staff = original._Staff;
        }


        /// <summary> Activity_Name ISink into { Activity_Name }</summary>
        public Optional<string> Activity_Name
        {
            get => _Activity_Name;
            // Settable only in an object initializer or a with expression, so the value cannot
            // change after construction.
            init => _Activity_Name = value;
        }

        /// <summary> Description ISink into { Description }</summary>
        /// <value>Pass-through <c>Description</c> property</value>
        public Optional<string> Description
        {
            get => _Description;
            init => _Description = value;
        }

        /// <summary> Billable ISink into { Billable }</summary>
        /// <value>Pass-through <c>Billable</c> property</value>
        public Optional<bool> Billable
        {
            get => _Billable;
            init => _Billable = value;
        }

        /// <summary> Entry_Date ISink into { Entry_Date }</summary>
        /// <value>Pass-through <c>EntryDate</c> property</value>
        public Optional<DateTimeOffset?> Entry_Date
        {
            get => _Entry_Date;
            init => _Entry_Date = value;
        }

        /// <summary>@`Case` Property</summary>
        public IdCommand Case
        {
            get => _Case;
            init => _Case = value;
        }

        /// <summary>@`Staff` Property</summary>
        public IdCommand Staff
        {
            get => _Staff;
            init => _Staff = value;
        }

        /// <summary>Gets the next content dictionary, sinking variables onto the next content</summary>
        /// <returns>Appended-Variable Dictionary</returns>
        /// <seealso cref="Properties.Resources" />
        /// <remarks>
        ///     This is what causes the <see cref="T:ActivityCommand" /> to sink into an
        ///     <see cref="T:/System.Dynamic.ExpandoObject" />.
        ///     <para>Sunk keys are defined in <see cref="T:ActivityCommand" />.</para>
        ///     <para>Sunk values are defined in <see cref="T:ActivityCommand" />.</para>
        /// </remarks>
        protected override ExpandoObject GetNextContent()
        {
            // Each McAdd is chained onto the running ExpandoObject and pairs a property value with
            // its Resources key, so this command's entries follow the base content.
            return base.GetNextContent()
                .McAdd(Activity_Name,    Resources.Sink__ActivityName)
                .McAdd(Description,    Resources.Sink__Description)
                .McAdd(Billable,    Resources.Sink__Billable)
                .McAdd(Entry_Date,    Resources.Sink__EntryDate)
                .McAdd(Case,    Resources.Sink__Case)
                .McAdd(Staff,    Resources.Sink__Staff);
        }

        /// <summary>
        ///     <see cref="M:System.Object.ToString" />
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Resources.ActivityCommand__Opn);

            builder.Append(Resources.ActivityCommand__Sep);
            // This type's PrintMembers always returns true, so a space always precedes the closing
            // brace.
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
            // The Lb separator is written only when the base reports that it printed members, so
            // the output never starts with a stray separator.
            if(base.PrintMembers(builder))
            {
                builder.Append(Resources.ActivityCommand__Lb);
            }
            builder.Append(Resources.ActivityCommand__m_1);
            // Values go through StringBuilder.Append, so each Optional is rendered by its own
            // ToString, and a null Case or Staff appends nothing.
            builder.Append(Activity_Name);
            builder.Append(Resources.ActivityCommand__m_2);
            builder.Append(Description);
            builder.Append(Resources.ActivityCommand__m_3);
            builder.Append(Billable);
            builder.Append(Resources.ActivityCommand__m_4);
            builder.Append(Entry_Date);
            builder.Append(Resources.ActivityCommand__m_5);
            builder.Append(Case);
            builder.Append(Resources.ActivityCommand__m_6);
            builder.Append(Staff);
            return true;
        }

        /// <summary><see cref="M:System.Object.GetHashCode" /></summary>
        public override int GetHashCode()
        {
            // Folds the base hash and each field's hash in declaration order: each step multiplies
            // the running value by -1521134295 and adds the next hash, so reordering fields
            // changes the result. For example, a base hash of 1 followed by a field hash of 0
            // gives -1521134295 after the first step.
            return ((((((base.GetHashCode()*-1521134295 + EqualityComparer<Optional<string>>.Default.GetHashCode(_Activity_Name))*-1521134295 + EqualityComparer<Optional<string>>.Default.GetHashCode(_Description))*-1521134295 + EqualityComparer<Optional<bool>>.Default.GetHashCode(_Billable))*-1521134295 + EqualityComparer<Optional<DateTimeOffset?>>.Default.GetHashCode(_Entry_Date))*-1521134295 + EqualityComparer<IdCommand>.Default.GetHashCode(_Case))*-1521134295 + EqualityComparer<IdCommand>.Default.GetHashCode(_Staff));
        }

        /// <summary>
        ///     <see cref="Overridable:IEquatable{T}.Equals" />
        /// </summary>
        public virtual bool Equals(ActivityCommand? other)
        {
            // Because && binds tighter than ||, identical references return true at once;
            // otherwise the field comparisons run only after base.Equals(other) returns true.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<Optional<string>>.Default.Equals(_Activity_Name, other._Activity_Name) && EqualityComparer<Optional<string>>.Default.Equals(_Description, other._Description) && EqualityComparer<Optional<bool>>.Default.Equals(_Billable, other._Billable) && EqualityComparer<Optional<DateTimeOffset?>>.Default.Equals(_Entry_Date, other._Entry_Date) && EqualityComparer<IdCommand>.Default.Equals(_Case, other._Case) && EqualityComparer<IdCommand>.Default.Equals(_Staff, other._Staff);
        }

        /// <summary>
        ///     <see cref="T:ActivityCommand" /> record
        /// </summary>
        public ActivityCommand()
            : base()
        {
            // Only the four Optional fields get default instances; Case and Staff stay null unless
            // an initializer sets them.
            _Activity_Name = new Optional<string>();
            _Description = new Optional<string>();
            _Billable = new Optional<bool>();
            _Entry_Date = new Optional<DateTimeOffset?>();
        }
    }
}
