/*
 * Holds the JSON form of a trust account as a record keyed through JsonBase<long>. It carries
 * optional project and bank-account ids, a name, two replenish thresholds and three flags.
 * Equality, hashing, text output and copying are written out by hand. Each defers to
 * JsonBase<long> first and then walks the members declared here in declaration order. A new
 * property must therefore be added to all four to take part in comparisons, ToString and `with`
 * copies. The debugger display adds the name and active state to what the base shows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    public record TrustAccountJson : JsonBase<long>, IEquatable<TrustAccountJson>
    {
        /// <summary>
        /// Record equality compares this contract, so this record is not meant to equal another
        /// JsonBase&lt;long&gt; record that holds the same values.
        /// </summary>
        protected override Type EqualityContract => typeof( TrustAccountJson );
        
        /// <summary>
        /// A missing or null project id stays null rather than becoming 0.
        /// </summary>
        [JsonPropertyName( KnownJsonElements.ProjectId )]
        public long? ProjectId { get; init; }
        
        /// <summary>
        /// Type is long?
        /// </summary>
        [JsonPropertyName( KnownJsonElements.TrustBankAccountId)]
        public long? TrustBankAccountId { get; init; }
        
        [JsonPropertyName( KnownJsonElements.Name )]
        public string? Name { get; init; }
        
        /// <summary>
        /// Both thresholds are non-nullable doubles, so an absent key reads as 0. This record
        /// enforces no ordering between ReplenishBelow and ReplenishTo.
        /// </summary>
        [JsonPropertyName( KnownJsonElements.ReplenishBelow )]
        public double ReplenishBelow { get; init; }
        
        [JsonPropertyName( KnownJsonElements.ReplenishTo )]
        public double ReplenishTo { get; init; }
        
        /// <summary>
        /// The flags read an absent key as false.
        /// </summary>
        [JsonPropertyName( KnownJsonElements.HasAutoPayInvoices )]
        public bool HasAutoPayInvoices { get; init; }
        
        [JsonPropertyName( KnownJsonElements.IsDefault )]
        public bool IsDefault { get; init; }
        
        [JsonPropertyName( KnownJsonElements.IsActive )]
        public bool IsActive { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
            // Starts from the base display, then adds Name under Data and sets Status from
            // IsActive.
            return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Name ).Status.IsEnabled( this.IsActive );
        }

        /// <summary>
        /// Produces text such as "TrustAccountJson { ..., IsActive = True }". The space before the
        /// brace is always added, because PrintMembers here always returns true.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append( nameof( TrustAccountJson ) );
            sb.Append( " { " );
            if ( PrintMembers( sb ) )
                sb.Append( ' ' );
            sb.Append( '}' );
            return sb.ToString();
        }

        /// <summary>
        /// Base members come first, followed by ", " only if the base wrote any.
        /// </summary>
        protected override bool PrintMembers( StringBuilder builder ) {
            if( base.PrintMembers( builder ) )
                builder.Append( ", " );
            builder.Append( "ProjectId = " );
            // A null id prints as nothing, for example "ProjectId = , TrustBankAccountId = 5".
            builder.Append( this.ProjectId.ToString() );
            builder.Append( ", TrustBankAccountId = " );
            builder.Append( this.TrustBankAccountId.ToString() );
            builder.Append( ", Name = " );
            builder.Append( ( object? )this.Name );
            builder.Append( ", ReplenishBelow = " );
            // Doubles use the current culture, so a ReplenishBelow of 250.5 can print as "250,5".
            builder.Append( this.ReplenishBelow.ToString() );
            builder.Append( ", ReplenishTo = " );
            builder.Append( this.ReplenishTo.ToString() );
            builder.Append( ", HasAutoPayInvoices = " );
            builder.Append( this.HasAutoPayInvoices.ToString() );
            builder.Append( ", IsDefault = " );
            builder.Append( this.IsDefault.ToString() );
            builder.Append( ", IsActive = " );
            builder.Append( this.IsActive.ToString() );
            return true;
        }

        public override int GetHashCode() {
            // Starts from the base hash, then folds in ProjectId through IsActive in declaration
            // order. At each step the running value is multiplied by the constant and the member
            // hash is added, with wrapping on overflow. Each member used here must also be
            // compared in Equals, so that equal records hash alike.
            return (
                ( ( ( ( ( ( (  
                        base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(this.ProjectId) ) 
                    * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(this.TrustBankAccountId) ) 
                    * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Name) ) 
                    * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.ReplenishBelow) ) 
                    * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.ReplenishTo) ) 
                    * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.HasAutoPayInvoices) ) 
                    * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsDefault) ) 
                    * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsActive)  );
        }

        public virtual bool Equals( TrustAccountJson? other ) {
            // The same instance returns true at once. Otherwise JsonBase<long>.Equals compares the
            // inherited part and must reject a null other before the member checks read it.
            // Doubles compare by double.Equals, so 0.0 and -0.0 are treated as equal thresholds.
            return (object?)this == other || base.Equals( ( JsonBase<long>? )other ) && EqualityComparer<long?>.Default.Equals(this.ProjectId, other.ProjectId) && EqualityComparer<long?>.Default.Equals(this.TrustBankAccountId, other.TrustBankAccountId) && EqualityComparer<string?>.Default.Equals(this.Name, other.Name) && EqualityComparer<double>.Default.Equals(this.ReplenishBelow, other.ReplenishBelow) && EqualityComparer<double>.Default.Equals(this.ReplenishTo, other.ReplenishTo) && EqualityComparer<bool>.Default.Equals(this.HasAutoPayInvoices, other.HasAutoPayInvoices) && EqualityComparer<bool>.Default.Equals(this.IsDefault, other.IsDefault) && EqualityComparer<bool>.Default.Equals(this.IsActive, other.IsActive);
        }

        /// <summary>
        /// Backs `with` expressions. It copies the base part first, then each member; Name is
        /// shared by reference, which is harmless because strings are immutable.
        /// </summary>
        protected TrustAccountJson( TrustAccountJson original ) : base( ( JsonBase<long> )original ) {
            this.ProjectId = original.ProjectId;
            this.TrustBankAccountId = original.TrustBankAccountId;
            this.Name = original.Name;
            this.ReplenishBelow = original.ReplenishBelow;
            this.ReplenishTo = original.ReplenishTo;
            this.HasAutoPayInvoices = original.HasAutoPayInvoices;
            this.IsDefault = original.IsDefault;
            this.IsActive = original.IsActive;
        }

        /// <summary>
        /// Lets deserialization and object initializers build an instance with every member at its
        /// default.
        /// </summary>
        public TrustAccountJson() {
        }
    }
}
