/*
 * Holds the employee values for one request as a record whose fields are each wrapped in Optional,
 * so a caller fills in only what it wants through init accessors or a with expression.
 * GetNextContent feeds every Optional and its property name, in a fixed order, through chained
 * ExpandoObject extension calls to build the outgoing content. PrintMembers, GetHashCode, Equals
 * and the copy constructor walk the same field list and each starts by deferring to RequestBase. A
 * new field has to be added to the field list, its property, GetNextContent, PrintMembers,
 * GetHashCode, Equals and both constructors, or those paths will disagree.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Record deriving from RequestBase and declared as IRequest of EmployeeJson; its value
    /// equality, hashing, printing and copying are written out below over the same field list.
    /// </summary>
    public record EmployeeRequest : RequestBase, IRequest<EmployeeJson>
    {
        /// <summary>
        /// Every backing field is readonly and only reachable through an init accessor, so an
        /// instance's values are fixed once object initialisation or a with expression finishes.
        /// </summary>
        readonly Optional<string> name_First;
        readonly Optional<string> name_Last;
        readonly Optional<string> name_Middle;
        readonly Optional<string> name_Suffix;
        readonly Optional<string> name_Display;
        readonly Optional<string> name_Title;
        readonly Optional<string> name_OnCheck;
        readonly Optional<string> email_Primary;
        readonly Optional<string> phone_Mobile;
        readonly Optional<string> phone_Primary;
        readonly Optional<PostalAddressRequest> address_Primary;
        readonly Optional<bool> isActive;
        readonly Optional<bool> isCompany;
        readonly Optional<bool> canBillTime;
        readonly Optional<DateTimeOffset> profile_Born_On;
        readonly Optional<DateTimeOffset> profile_Hired_On;
        readonly Optional<DateTimeOffset> profile_Terminated_On;
        readonly Optional<Gender> profile_Gender;
        readonly Optional<string> identifier_SocialSecurityNumber;
        readonly Optional<string> identifier_EmployeeNumber;
        readonly Optional<decimal> rate_Cost;
        readonly Optional<decimal> rate_Bill;

        /// <summary>
        /// Declared after the others but handled first in GetNextContent, PrintMembers,
        /// GetHashCode, Equals and the copy constructor, so all of those paths follow the same
        /// order.
        /// </summary>
        readonly Optional<string> syncToken;

        /// <summary>
        /// Each public property pairs a getter with an init accessor over its readonly field; the
        /// getters are what GetNextContent and PrintMembers read, while GetHashCode and Equals read
        /// the fields directly.
        /// </summary>
        public Optional<string> SyncToken
        { 
            get => syncToken; 
            init => syncToken = value;
        }
        public Optional<string> Name_Display
        { 
            get => name_Display; 
            init => name_Display = value;
        }
        public Optional<string> Name_Title
        { 
            get => name_Title; 
            init => name_Title = value;
        }
        public Optional<string> Name_First
        { 
            get => name_First; 
            init => name_First = value;
        }
        public Optional<string> Name_Middle
        { 
            get => name_Middle; 
            init => name_Middle = value;
        }
        public Optional<string> Name_Last
        { 
            get => name_Last; 
            init => name_Last = value;
        }
        public Optional<string> Name_Suffix
        { 
            get => name_Suffix; 
            init => name_Suffix = value;
        }
        public Optional<string> Name_OnCheck
        { 
            get => name_OnCheck; 
            init => name_OnCheck = value;
        }
        public Optional<string> Email_Primary
        { 
            get => email_Primary; 
            init => email_Primary = value;
        }
        public Optional<string> Phone_Primary
        { 
            get => phone_Primary; 
            init => phone_Primary = value;
        }
        public Optional<string> Phone_Mobile
        { 
            get => phone_Mobile; 
            init => phone_Mobile = value;
        }
        /// <summary>
        /// Unlike the scalar properties, the nested address request is passed to GetNextContent
        /// through AddCommand instead of AddProperty.
        /// </summary>
        public Optional<PostalAddressRequest> Address_Primary
        { 
            get => address_Primary; 
            init => address_Primary = value;
        }
        public Optional<bool> IsActive
        { 
            get => isActive; 
            init => isActive = value;
        }
        public Optional<bool> IsCompany
        { 
            get => isCompany; 
            init => isCompany = value;
        }
        public Optional<bool> CanBillTime
        { 
            get => canBillTime; 
            init => canBillTime = value;
        }
        public Optional<DateTimeOffset> Profile_Born_On
        { 
            get => profile_Born_On; 
            init => profile_Born_On = value;
        }
        public Optional<DateTimeOffset> Profile_Hired_On
        { 
            get => profile_Hired_On; 
            init => profile_Hired_On = value;
        }
        public Optional<DateTimeOffset> Profile_Terminated_On
        { 
            get => profile_Terminated_On; 
            init => profile_Terminated_On = value;
        }
        public Optional<Gender> Profile_Gender
        { 
            get => profile_Gender; 
            init => profile_Gender = value;
        }
        public Optional<string> Identifier_SocialSecurityNumber
        { 
            get => identifier_SocialSecurityNumber; 
            init => identifier_SocialSecurityNumber = value;
        }
        public Optional<string> Identifier_EmployeeNumber
        { 
            get => identifier_EmployeeNumber; 
            init => identifier_EmployeeNumber = value;
        }
        public Optional<decimal> Rate_Cost
        { 
            get => rate_Cost; 
            init => rate_Cost = value;
        }
        public Optional<decimal> Rate_Bill
        { 
            get => rate_Bill; 
            init => rate_Bill = value;
        }

        /// <summary>
        /// Reports this exact type as the equality contract, which base.Equals uses when Equals
        /// below checks that both sides are the same record type before comparing fields.
        /// </summary>
        protected override Type EqualityContract => typeof(EmployeeRequest);

        /// <summary>
        /// Builds a fresh ExpandoObject on each call from the current property values, so the
        /// content always matches this instance's init-time state.
        /// </summary>
        protected override object GetNextContent()
        {
            // Each call gets the Optional value and the string from nameof, so renaming a property
            // changes the key handed to the helper; email and both phone numbers go through
            // AddEmail and AddPhone, the address through AddCommand, and everything else through
            // AddProperty, in the same order as PrintMembers.
            return new ExpandoObject()
                .AddProperty(SyncToken, nameof(SyncToken))
                .AddProperty(Name_Display, nameof(Name_Display))
                .AddProperty(Name_Title, nameof(Name_Title))
                .AddProperty(Name_First, nameof(Name_First))
                .AddProperty(Name_Middle, nameof(Name_Middle))
                .AddProperty(Name_Last, nameof(Name_Last))
                .AddProperty(Name_Suffix, nameof(Name_Suffix))
                .AddProperty(Name_OnCheck, nameof(Name_OnCheck))
                .AddEmail(Email_Primary, nameof(Email_Primary))
                .AddPhone(Phone_Primary, nameof(Phone_Primary))
                .AddPhone(Phone_Mobile, nameof(Phone_Mobile))
                .AddCommand(Address_Primary, nameof(Address_Primary))
                .AddProperty(IsActive, nameof(IsActive))
                .AddProperty(IsCompany, nameof(IsCompany))
                .AddProperty(CanBillTime, nameof(CanBillTime))
                .AddProperty(Profile_Born_On, nameof(Profile_Born_On))
                .AddProperty(Profile_Hired_On, nameof(Profile_Hired_On))
                .AddProperty(Profile_Terminated_On, nameof(Profile_Terminated_On))
                .AddProperty(Profile_Gender, nameof(Profile_Gender))
                .AddProperty(Identifier_SocialSecurityNumber, nameof(Identifier_SocialSecurityNumber))
                .AddProperty(Identifier_EmployeeNumber, nameof(Identifier_EmployeeNumber))
                .AddProperty(Rate_Cost, nameof(Rate_Cost))
                .AddProperty(Rate_Bill, nameof(Rate_Bill));
        }

        /// <summary>
        /// Produces text shaped like "EmployeeRequest { SyncToken = ..., Name_Display = ..., ...
        /// Rate_Bill = ... }", with RequestBase's members ahead of SyncToken when the base prints
        /// any.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("EmployeeRequest");
            stringBuilder.Append(" { ");
            // The space before the closing brace is added only when PrintMembers reports that it
            // wrote something; this override always returns true, so the space is always there.
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(" ");
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Appends "Name = value" pairs for every property, separated by ", ", and returns true so
        /// ToString knows members were written.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is added only when RequestBase wrote at least one member, which keeps
            // a leading ", " out of the output when the base prints nothing.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(SyncToken));
            builder.Append(" = ");
            // The cast picks the StringBuilder.Append(object) overload, so the text shown is
            // whatever the Optional's own ToString returns.
            builder.Append((object)SyncToken);
            builder.Append(", ");
            builder.Append(nameof(Name_Display));
            builder.Append(" = ");
            builder.Append((object)Name_Display);
            builder.Append(", ");
            builder.Append(nameof(Name_Title));
            builder.Append(" = ");
            builder.Append((object)Name_Title);
            builder.Append(", ");
            builder.Append(nameof(Name_First));
            builder.Append(" = ");
            builder.Append((object)Name_First);
            builder.Append(", ");
            builder.Append(nameof(Name_Middle));
            builder.Append(" = ");
            builder.Append((object)Name_Middle);
            builder.Append(", ");
            builder.Append(nameof(Name_Last));
            builder.Append(" = ");
            builder.Append((object)Name_Last);
            builder.Append(", ");
            builder.Append(nameof(Name_Suffix));
            builder.Append(" = ");
            builder.Append((object)Name_Suffix);
            builder.Append(", ");
            builder.Append(nameof(Name_OnCheck));
            builder.Append(" = ");
            builder.Append((object)Name_OnCheck);
            builder.Append(", ");
            builder.Append(nameof(Email_Primary));
            builder.Append(" = ");
            builder.Append((object)Email_Primary);
            builder.Append(", ");
            builder.Append(nameof(Phone_Primary));
            builder.Append(" = ");
            builder.Append((object)Phone_Primary);
            builder.Append(", ");
            builder.Append(nameof(Phone_Mobile));
            builder.Append(" = ");
            builder.Append((object)Phone_Mobile);
            builder.Append(", ");
            builder.Append(nameof(Address_Primary));
            builder.Append(" = ");
            builder.Append((object)Address_Primary);
            builder.Append(", ");
            builder.Append(nameof(IsActive));
            builder.Append(" = ");
            builder.Append((object)IsActive);
            builder.Append(", ");
            builder.Append(nameof(IsCompany));
            builder.Append(" = ");
            builder.Append((object)IsCompany);
            builder.Append(", ");
            builder.Append(nameof(CanBillTime));
            builder.Append(" = ");
            builder.Append((object)CanBillTime);
            builder.Append(", ");
            builder.Append(nameof(Profile_Born_On));
            builder.Append(" = ");
            builder.Append((object)Profile_Born_On);
            builder.Append(", ");
            builder.Append(nameof(Profile_Hired_On));
            builder.Append(" = ");
            builder.Append((object)Profile_Hired_On);
            builder.Append(", ");
            builder.Append(nameof(Profile_Terminated_On));
            builder.Append(" = ");
            builder.Append((object)Profile_Terminated_On);
            builder.Append(", ");
            builder.Append(nameof(Profile_Gender));
            builder.Append(" = ");
            builder.Append((object)Profile_Gender);
            builder.Append(", ");
            builder.Append(nameof(Identifier_SocialSecurityNumber));
            builder.Append(" = ");
            builder.Append((object)Identifier_SocialSecurityNumber);
            builder.Append(", ");
            builder.Append(nameof(Identifier_EmployeeNumber));
            builder.Append(" = ");
            builder.Append((object)Identifier_EmployeeNumber);
            builder.Append(", ");
            builder.Append(nameof(Rate_Cost));
            builder.Append(" = ");
            builder.Append((object)Rate_Cost);
            builder.Append(", ");
            builder.Append(nameof(Rate_Bill));
            builder.Append(" = ");
            builder.Append((object)Rate_Bill);
            // Returning true without a trailing separator lets a derived PrintMembers add its own
            // ", " after Rate_Bill by checking this result.
            return true;
        }

        /// <summary>
        /// Folds the base hash and each field's hash from EqualityComparer Default into one int,
        /// using the same fields and order as Equals, so instances that Equals accepts also hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The running value starts as the base record's hash times the multiplier; each later
            // step adds one field's hash and multiplies again.
            int num = base.GetHashCode() * -1521134295;
            EqualityComparer<Optional<string>> @default = EqualityComparer<Optional<string>>.Default;
            int hashCode = @default.GetHashCode(syncToken);
            // Worked example: with a base hash of 0 and field hashes 1 for syncToken and 2 for
            // name_Display, num is 0, num2 is 1 times the multiplier, and num3 is (num2 + 2) times
            // the multiplier; products past int range wrap around in the default unchecked context
            // instead of throwing.
            int num2 = (num + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default2 = EqualityComparer<Optional<string>>.Default;
            hashCode = default2.GetHashCode(name_Display);
            int num3 = (num2 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default3 = EqualityComparer<Optional<string>>.Default;
            hashCode = default3.GetHashCode(name_Title);
            int num4 = (num3 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default4 = EqualityComparer<Optional<string>>.Default;
            hashCode = default4.GetHashCode(name_First);
            int num5 = (num4 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default5 = EqualityComparer<Optional<string>>.Default;
            hashCode = default5.GetHashCode(name_Middle);
            int num6 = (num5 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default6 = EqualityComparer<Optional<string>>.Default;
            hashCode = default6.GetHashCode(name_Last);
            int num7 = (num6 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default7 = EqualityComparer<Optional<string>>.Default;
            hashCode = default7.GetHashCode(name_Suffix);
            int num8 = (num7 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default8 = EqualityComparer<Optional<string>>.Default;
            hashCode = default8.GetHashCode(name_OnCheck);
            int num9 = (num8 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default9 = EqualityComparer<Optional<string>>.Default;
            hashCode = default9.GetHashCode(email_Primary);
            int num10 = (num9 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default10 = EqualityComparer<Optional<string>>.Default;
            hashCode = default10.GetHashCode(phone_Primary);
            int num11 = (num10 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default11 = EqualityComparer<Optional<string>>.Default;
            hashCode = default11.GetHashCode(phone_Mobile);
            int num12 = (num11 + hashCode) * -1521134295;
            EqualityComparer<Optional<PostalAddressRequest>> default12 = EqualityComparer<Optional<PostalAddressRequest>>.Default;
            hashCode = default12.GetHashCode(address_Primary);
            int num13 = (num12 + hashCode) * -1521134295;
            EqualityComparer<Optional<bool>> default13 = EqualityComparer<Optional<bool>>.Default;
            hashCode = default13.GetHashCode(isActive);
            int num14 = (num13 + hashCode) * -1521134295;
            EqualityComparer<Optional<bool>> default14 = EqualityComparer<Optional<bool>>.Default;
            hashCode = default14.GetHashCode(isCompany);
            int num15 = (num14 + hashCode) * -1521134295;
            EqualityComparer<Optional<bool>> default15 = EqualityComparer<Optional<bool>>.Default;
            hashCode = default15.GetHashCode(canBillTime);
            int num16 = (num15 + hashCode) * -1521134295;
            EqualityComparer<Optional<DateTimeOffset>> default16 = EqualityComparer<Optional<DateTimeOffset>>.Default;
            hashCode = default16.GetHashCode(profile_Born_On);
            int num17 = (num16 + hashCode) * -1521134295;
            EqualityComparer<Optional<DateTimeOffset>> default17 = EqualityComparer<Optional<DateTimeOffset>>.Default;
            hashCode = default17.GetHashCode(profile_Hired_On);
            int num18 = (num17 + hashCode) * -1521134295;
            EqualityComparer<Optional<DateTimeOffset>> default18 = EqualityComparer<Optional<DateTimeOffset>>.Default;
            hashCode = default18.GetHashCode(profile_Terminated_On);
            int num19 = (num18 + hashCode) * -1521134295;
            EqualityComparer<Optional<Gender>> default19 = EqualityComparer<Optional<Gender>>.Default;
            hashCode = default19.GetHashCode(profile_Gender);
            int num20 = (num19 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default20 = EqualityComparer<Optional<string>>.Default;
            hashCode = default20.GetHashCode(identifier_SocialSecurityNumber);
            int num21 = (num20 + hashCode) * -1521134295;
            EqualityComparer<Optional<string>> default21 = EqualityComparer<Optional<string>>.Default;
            hashCode = default21.GetHashCode(identifier_EmployeeNumber);
            int num22 = (num21 + hashCode) * -1521134295;
            EqualityComparer<Optional<decimal>> default22 = EqualityComparer<Optional<decimal>>.Default;
            hashCode = default22.GetHashCode(rate_Cost);
            int num23 = (num22 + hashCode) * -1521134295;
            EqualityComparer<Optional<decimal>> default23 = EqualityComparer<Optional<decimal>>.Default;
            hashCode = default23.GetHashCode(rate_Bill);
            // The last field's hash is added without a further multiply, ending the chain.
            return num23 + hashCode;
        }

        /// <summary>
        /// Compares this record with another EmployeeRequest field by field, after letting
        /// RequestBase compare its own state and the equality contract.
        /// </summary>
        public virtual bool Equals(EmployeeRequest other)
        {
            // Reference equality ends the check at once; otherwise the && chain stops at the first
            // failing comparison, and fields of other are read only after base.Equals accepts it,
            // so a null other is handled by that base check.
            return (object)this == other || (base.Equals((RequestBase)other) && EqualityComparer<Optional<string>>.Default.Equals(syncToken, other.syncToken) && EqualityComparer<Optional<string>>.Default.Equals(name_Display, other.name_Display) && EqualityComparer<Optional<string>>.Default.Equals(name_Title, other.name_Title) && EqualityComparer<Optional<string>>.Default.Equals(name_First, other.name_First) && EqualityComparer<Optional<string>>.Default.Equals(name_Middle, other.name_Middle) && EqualityComparer<Optional<string>>.Default.Equals(name_Last, other.name_Last) && EqualityComparer<Optional<string>>.Default.Equals(name_Suffix, other.name_Suffix) && EqualityComparer<Optional<string>>.Default.Equals(name_OnCheck, other.name_OnCheck) && EqualityComparer<Optional<string>>.Default.Equals(email_Primary, other.email_Primary) && EqualityComparer<Optional<string>>.Default.Equals(phone_Primary, other.phone_Primary) && EqualityComparer<Optional<string>>.Default.Equals(phone_Mobile, other.phone_Mobile) && EqualityComparer<Optional<PostalAddressRequest>>.Default.Equals(address_Primary, other.address_Primary) && EqualityComparer<Optional<bool>>.Default.Equals(isActive, other.isActive) && EqualityComparer<Optional<bool>>.Default.Equals(isCompany, other.isCompany) && EqualityComparer<Optional<bool>>.Default.Equals(canBillTime, other.canBillTime) && EqualityComparer<Optional<DateTimeOffset>>.Default.Equals(profile_Born_On, other.profile_Born_On) && EqualityComparer<Optional<DateTimeOffset>>.Default.Equals(profile_Hired_On, other.profile_Hired_On) && EqualityComparer<Optional<DateTimeOffset>>.Default.Equals(profile_Terminated_On, other.profile_Terminated_On) && EqualityComparer<Optional<Gender>>.Default.Equals(profile_Gender, other.profile_Gender) && EqualityComparer<Optional<string>>.Default.Equals(identifier_SocialSecurityNumber, other.identifier_SocialSecurityNumber) && EqualityComparer<Optional<string>>.Default.Equals(identifier_EmployeeNumber, other.identifier_EmployeeNumber) && EqualityComparer<Optional<decimal>>.Default.Equals(rate_Cost, other.rate_Cost) && EqualityComparer<Optional<decimal>>.Default.Equals(rate_Bill, other.rate_Bill));
        }

        /// <summary>
        /// Copy constructor that a with expression uses: it copies the base state first, then
        /// assigns each field from original, after which the with expression's init setters
        /// overwrite only the properties it names.
        /// </summary>
        protected EmployeeRequest(EmployeeRequest original)
            : base(original)
        {
            // Every field must be assigned here; one left out would come back in its default state
            // on the copy instead of keeping the original's value.
            syncToken = original.syncToken;
            name_Display = original.name_Display;
            name_Title = original.name_Title;
            name_First = original.name_First;
            name_Middle = original.name_Middle;
            name_Last = original.name_Last;
            name_Suffix = original.name_Suffix;
            name_OnCheck = original.name_OnCheck;
            email_Primary = original.email_Primary;
            phone_Primary = original.phone_Primary;
            phone_Mobile = original.phone_Mobile;
            address_Primary = original.address_Primary;
            isActive = original.isActive;
            isCompany = original.isCompany;
            canBillTime = original.canBillTime;
            profile_Born_On = original.profile_Born_On;
            profile_Hired_On = original.profile_Hired_On;
            profile_Terminated_On = original.profile_Terminated_On;
            profile_Gender = original.profile_Gender;
            identifier_SocialSecurityNumber = original.identifier_SocialSecurityNumber;
            identifier_EmployeeNumber = original.identifier_EmployeeNumber;
            rate_Cost = original.rate_Cost;
            rate_Bill = original.rate_Bill;
        }

        /// <summary>
        /// Starts every field as a newly constructed Optional, which is the state GetNextContent,
        /// PrintMembers and Equals see for any property an initializer never sets.
        /// </summary>
        public EmployeeRequest()
        {
            // The object initializer's init setters run after this body, so values given there
            // replace these starting values.
            syncToken = new Optional<string>();
            name_Display = new Optional<string>();
            name_Title = new Optional<string>();
            name_First = new Optional<string>();
            name_Middle = new Optional<string>();
            name_Last = new Optional<string>();
            name_Suffix = new Optional<string>();
            name_OnCheck = new Optional<string>();
            email_Primary = new Optional<string>();
            phone_Primary = new Optional<string>();
            phone_Mobile = new Optional<string>();
            address_Primary = new Optional<PostalAddressRequest>();
            isActive = new Optional<bool>();
            isCompany = new Optional<bool>();
            canBillTime = new Optional<bool>();
            profile_Born_On = new Optional<DateTimeOffset>();
            profile_Hired_On = new Optional<DateTimeOffset>();
            profile_Terminated_On = new Optional<DateTimeOffset>();
            profile_Gender = new Optional<Gender>();
            identifier_SocialSecurityNumber = new Optional<string>();
            identifier_EmployeeNumber = new Optional<string>();
            rate_Cost = new Optional<decimal>();
            rate_Bill = new Optional<decimal>();
        }
    }
}
