/*
 * Holds the JSON form of an activity as an immutable record that extends ActivityJson and adds
 * billing amounts, a rate, timer state, task-code ids and a user field. Each property is bound to
 * a fixed JSON name. Equality, hashing, text output and copying are written out by hand in the
 * shape a record would otherwise generate. Each of them first defers to the ActivityJson version
 * and then covers the members declared here, in declaration order. A new property must be added to
 * PrintMembers, GetHashCode, Equals and the copy constructor, or `with` copies, comparisons and
 * ToString will leave it out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv {
    /// <summary>
    /// Properties are init-only, so values are set by deserialization or an object initializer.
    /// After that they change only through `with` copies, which run the protected copy constructor
    /// below.
    /// </summary>
    public record TimeActivityJson : ActivityJson, IEquatable<TimeActivityJson> {
        /// <summary>
        /// Record equality compares this contract, so a TimeActivityJson is not meant to equal a
        /// plain ActivityJson or another derived record that holds matching values.
        /// </summary>
        protected override Type EqualityContract => typeof( TimeActivityJson );
        
        /// <summary>
        /// The JSON names here must match the payload keys exactly; names given as
        /// KnownJsonElements constants are shared with other records.
        /// </summary>
        [JsonPropertyName( ".6" )]
        public decimal BilledAmount { get; init; }
        
        [JsonPropertyName( KnownJsonElements.Duration )]
        public double Duration { get; init; }
        
        [JsonPropertyName( ".8" )]
        public double FixedFeeAmount { get; init; }
        
        [JsonPropertyName( ".9" )]
        public bool HasRateOverride { get; init; }
        
        [JsonPropertyName( ".<" )]
        public bool HasTimerRunning { get; init; }
        
        [JsonPropertyName( ".>" )]
        public decimal Rate { get; init; }
        
        [JsonPropertyName( ".?" )]
        public string? StartTime { get; init; }
        
        [JsonPropertyName( ".@" )]
        public string? StopTime { get; init; }
        
        /// <summary>
        /// The task-code ids are nullable, so an absent or null key leaves them null, whereas the
        /// long PlanTaskId below reads an absent key as 0.
        /// </summary>
        [JsonPropertyName( ".A" )]
        public long? SubTaskCodeId { get; init; }
        
        [JsonPropertyName( ".B" )]
        public long? TaskCodeId { get; init; }
        
        [JsonPropertyName( ".C" )]
        public string? TimeCardStatus { get; init; }
        
        [JsonPropertyName( ".D" )]
        public long TimerElapsedTime { get; init; }
        
        /// <summary>
        /// A non-nullable DateTime reads an absent key as DateTime.MinValue, and System.Text.Json
        /// rejects an explicit null for it.
        /// </summary>
        [JsonPropertyName( ".E" )]
        public DateTime TimerStartTime { get; init; }
        
        [JsonPropertyName( ".F" )]
        public string? UserField1 { get; init; }
        
        
        [JsonPropertyName( KnownJsonElements.PlanTaskId )]
        public long PlanTaskId { get; init; }

        /// <summary>
        /// Adds nothing of its own, so the debugger display shows only what ActivityJson
        /// contributes.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
            return base.GetDebuggerDisplayBuilder( Builder );
        }

        /// <summary>
        /// Produces text such as "TimeActivityJson { ..., PlanTaskId = 0 }". The space before the
        /// closing brace is always added, because PrintMembers here always returns true.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append( nameof( TimeActivityJson ) );
            sb.Append( " { " );
            if( PrintMembers( sb ) )
                sb.Append( ' ' );
            sb.Append( '}' );
            return sb.ToString();
        }

        /// <summary>
        /// Writes the base members first and adds ", " only when the base reports that it wrote
        /// something. Each local member then follows as "Name = value".
        /// </summary>
        protected override bool PrintMembers( StringBuilder builder ) {
            if( base.PrintMembers( builder ) )
                builder.Append( ", " );
            builder.Append( "BilledAmount = " );
            // Numbers and dates are formatted with the current culture, so a BilledAmount of 12.5
            // prints as "12,5" under a comma-decimal culture.
            builder.Append( this.BilledAmount.ToString() );
            builder.Append( ", Duration = " );
            builder.Append( this.Duration.ToString() );
            builder.Append( ", FixedFeeAmount = " );
            builder.Append( this.FixedFeeAmount.ToString() );
            builder.Append( ", HasRateOverride = " );
            builder.Append( this.HasRateOverride.ToString() );
            builder.Append( ", HasTimerRunning = " );
            builder.Append( this.HasTimerRunning.ToString() );
            builder.Append( ", Rate = " );
            builder.Append( this.Rate.ToString() );
            builder.Append( ", StartTime = " );
            // The cast selects Append(object), which appends nothing for null, so a missing
            // StartTime prints as "StartTime = " with no value.
            builder.Append( ( object? )this.StartTime );
            builder.Append( ", StopTime = " );
            builder.Append( ( object? )this.StopTime );
            builder.Append( ", SubTaskCodeId = " );
            // Nullable<long>.ToString returns an empty string when there is no value, so a null id
            // prints blank, like the null strings.
            builder.Append( this.SubTaskCodeId.ToString() );
            builder.Append( ", TaskCodeId = " );
            builder.Append( this.TaskCodeId.ToString() );
            builder.Append( ", TimeCardStatus = " );
            builder.Append( ( object? )this.TimeCardStatus );
            builder.Append( ", TimerElapsedTime = " );
            builder.Append( this.TimerElapsedTime.ToString() );
            builder.Append( ", TimerStartTime = " );
            builder.Append( this.TimerStartTime.ToString() );
            builder.Append( ", UserField1 = " );
            builder.Append( ( object? )this.UserField1 );
            builder.Append( ", PlanTaskId = " );
            builder.Append( this.PlanTaskId.ToString() );
            return true;
        }

        public override int GetHashCode() {
            // Folds the base hash and then each member in declaration order. At each step the
            // running value is multiplied by the same constant and the member's hash is added, and
            // the products wrap on overflow. Reordering the terms changes the result. Every member
            // used here must also be compared in Equals, because equal records have to produce
            // equal hashes.
            return ( ( ( ( ( ( ( ( ( ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.BilledAmount) ) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.Duration) ) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(this.FixedFeeAmount) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.HasRateOverride) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.HasTimerRunning) ) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.Rate) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.StartTime) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.StopTime) ) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(this.SubTaskCodeId) ) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(this.TaskCodeId) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.TimeCardStatus) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.TimerElapsedTime) ) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.TimerStartTime) ) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.UserField1) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.PlanTaskId);
        }

        public virtual bool Equals( TimeActivityJson? other ) {
            // The reference check returns true at once for the same instance. Otherwise
            // base.Equals must turn away a null other before the member checks read its
            // properties. Doubles compare with double.Equals, so two NaN Durations count as equal
            // even though NaN == NaN is false.
            return (object?)this == other || base.Equals( ( ActivityJson? )other ) && EqualityComparer<decimal>.Default.Equals(this.BilledAmount, other.BilledAmount) && EqualityComparer<double>.Default.Equals(this.Duration, other.Duration) && EqualityComparer<double>.Default.Equals(this.FixedFeeAmount, other.FixedFeeAmount) && EqualityComparer<bool>.Default.Equals(this.HasRateOverride, other.HasRateOverride) && EqualityComparer<bool>.Default.Equals(this.HasTimerRunning, other.HasTimerRunning) && EqualityComparer<decimal>.Default.Equals(this.Rate, other.Rate) && EqualityComparer<string>.Default.Equals(this.StartTime, other.StartTime) && EqualityComparer<string>.Default.Equals(this.StopTime, other.StopTime) && EqualityComparer<long?>.Default.Equals(this.SubTaskCodeId, other.SubTaskCodeId) && EqualityComparer<long?>.Default.Equals(this.TaskCodeId, other.TaskCodeId) && EqualityComparer<string?>.Default.Equals(this.TimeCardStatus, other.TimeCardStatus) && EqualityComparer<long>.Default.Equals(this.TimerElapsedTime, other.TimerElapsedTime) && EqualityComparer<DateTime>.Default.Equals(this.TimerStartTime, other.TimerStartTime) && EqualityComparer<string?>.Default.Equals(this.UserField1, other.UserField1) && EqualityComparer<long>.Default.Equals(this.PlanTaskId, other.PlanTaskId);
        }

        /// <summary>
        /// Backs `with` expressions. It copies the inherited part through the ActivityJson copy
        /// constructor, then assigns each member. Strings are shared by reference, which is
        /// harmless because strings are immutable.
        /// </summary>
        protected TimeActivityJson( TimeActivityJson original ) : base( ( ActivityJson )original ) {
            this.BilledAmount = original.BilledAmount;
            this.Duration = original.Duration;
            this.FixedFeeAmount = original.FixedFeeAmount;
            this.HasRateOverride = original.HasRateOverride;
            this.HasTimerRunning = original.HasTimerRunning;
            this.Rate = original.Rate;
            this.StartTime = original.StartTime;
            this.StopTime = original.StopTime;
            this.SubTaskCodeId = original.SubTaskCodeId;
            this.TaskCodeId = original.TaskCodeId;
            this.TimeCardStatus = original.TimeCardStatus;
            this.TimerElapsedTime = original.TimerElapsedTime;
            this.TimerStartTime = original.TimerStartTime;
            this.UserField1 = original.UserField1;
            this.PlanTaskId = original.PlanTaskId;
        }

        /// <summary>
        /// Lets deserialization and object initializers create an instance with every member at its
        /// default.
        /// </summary>
        public TimeActivityJson() {
        }
    }
}
