/*
 * Holds the JSON form of a trust bank account as a record keyed through JsonBase<long>. It carries
 * names, a description, a bank-account-type enum and an active flag. Equality, hashing, ToString
 * and the copy constructor are written out member by member after the base part, in declaration
 * order. A new property has to be added to each of them. The debugger display places the type,
 * account name, bank name and active state into separate builder slots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    public record TrustBankAccountJson : JsonBase<long>, IEquatable<TrustBankAccountJson>
    {
        /// <summary>
        /// Record equality compares this contract, so this record is not meant to equal a different
        /// JsonBase&lt;long&gt; record that holds the same values.
        /// </summary>
        protected override Type EqualityContract => typeof( TrustBankAccountJson );
        
        [JsonPropertyName( KnownJsonElements.AccountName )]
        public string? AccountName { get; init; }
        
        [JsonPropertyName( KnownJsonElements.AccountDescription )]
        public string? AccountDescription { get; init; }
        
        /// <summary>
        /// A non-nullable enum, so an absent key leaves the value whose underlying number is 0.
        /// </summary>
        [JsonPropertyName( KnownJsonElements.BankAccountType )]
        public BankAccountJsonBankAccountType BankAccountType { get; init; }
        
        [JsonPropertyName( KnownJsonElements.BankName )]
        public string? BankName { get; init; }
        
        [JsonPropertyName( KnownJsonElements.IsActive )]
        public bool IsActive { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
            // Passes the enum boxed as object to Type.Add, then fills Data with AccountName,
            // Postfix with BankName, and Status from IsActive.
            return base.GetDebuggerDisplayBuilder( Builder ).Type.Add( ( object )this.BankAccountType ).Data.Add( this.AccountName ).Postfix.Add( this.BankName ).Status.IsEnabled( this.IsActive );
        }

        /// <summary>
        /// Produces text such as "TrustBankAccountJson { ..., IsActive = False }". The space before
        /// the brace is always added, because PrintMembers here always returns true.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append( nameof( TrustBankAccountJson ) );
            sb.Append( " { " );
            if ( PrintMembers( sb ) )
                sb.Append( ' ' );
            sb.Append( '}' );
            return sb.ToString();
        }

        protected override bool PrintMembers( StringBuilder builder ) {
            // The base members come first, and ", " is added only when the base wrote something.
            if( base.PrintMembers( builder ) )
                builder.Append( ", " );
            builder.Append( "AccountName = " );
            builder.Append( ( object? )this.AccountName );
            builder.Append( ", AccountDescription = " );
            builder.Append( ( object? )this.AccountDescription );
            builder.Append( ", BankAccountType = " );
            // Enum.ToString gives the member name, or the plain number for a value with no named
            // member.
            builder.Append( this.BankAccountType.ToString() );
            builder.Append( ", BankName = " );
            builder.Append( ( object? )this.BankName );
            builder.Append( ", IsActive = " );
            builder.Append( this.IsActive.ToString() );
            return true;
        }

        public override int GetHashCode() {
            // Folds the base hash and then the five members in declaration order, multiplying by
            // the constant at each step and wrapping on overflow. Any member hashed here must also
            // be compared in Equals.
            return ( ( ( ( (  base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.AccountName) ) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.AccountDescription) ) * -1521134295 + EqualityComparer<BankAccountJsonBankAccountType>.Default.GetHashCode(this.BankAccountType) ) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.BankName) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsActive)  );
        }

        public virtual bool Equals( TrustBankAccountJson? other ) {
            // The same instance short-circuits to true. Otherwise the base comparison runs first
            // and must reject a null other before the member checks read its properties.
            return (object?)this == other || base.Equals( ( JsonBase<long>? )other ) && EqualityComparer<string?>.Default.Equals(this.AccountName, other.AccountName) && EqualityComparer<string?>.Default.Equals(this.AccountDescription, other.AccountDescription) && EqualityComparer<BankAccountJsonBankAccountType>.Default.Equals(this.BankAccountType, other.BankAccountType) && EqualityComparer<string?>.Default.Equals(this.BankName, other.BankName) && EqualityComparer<bool>.Default.Equals(this.IsActive, other.IsActive);
        }

        /// <summary>
        /// Backs `with` copies, base part first; the strings are shared references, which
        /// immutability makes harmless.
        /// </summary>
        protected TrustBankAccountJson( TrustBankAccountJson original ) : base( ( JsonBase<long> )original ) {
            this.AccountName = original.AccountName;
            this.AccountDescription = original.AccountDescription;
            this.BankAccountType = original.BankAccountType;
            this.BankName = original.BankName;
            this.IsActive = original.IsActive;
        }

        /// <summary>
        /// Lets deserialization and object initializers create an instance with defaults.
        /// </summary>
        public TrustBankAccountJson() {
        }
    }
}
