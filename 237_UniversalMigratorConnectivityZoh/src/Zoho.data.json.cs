/*
 * Defines immutable record types for JSON objects. Three records hold init-only properties:
 * TeamJsonAttributes, TeamUserJsonAttributes and UserJsonAttributes. TeamUserJson and UserJson
 * each pair one of these with a links record by closing the generic JsonBase over them. Every
 * record builds its text form by passing one StringBuilder from ToString through its PrintMembers
 * chain. Each computes equality and hash codes by delegating to its base first and then folding in
 * its own properties in declaration order. A protected copy constructor copies every property, so
 * with-expressions keep all values. Timestamp properties carry a JsonConverter attribute, and the
 * attributes records extend a debugger display builder with identifying values.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text.Json.Serialization;

#region Classes

	/// <summary>
	/// Holds the properties of one JSON object. All setters are init-only, so values are fixed once
	/// deserialization or an object initializer finishes. Any later change produces a new instance
	/// through a with-expression and the copy constructor below.
	/// </summary>
	public record TeamJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }
        
        public string Description { get; init; }
        
        public string Owner { get; init; }
        
        public string Parent_Id { get; init; }
        
        public string Created_By_ZuId { get; init; }
        
        /// <summary>
        /// The JsonConverter attribute makes System.Text.Json read and write this property with the
        /// named converter instead of the default DateTimeOffset handling. Being nullable, the
        /// property stays null when the JSON omits it.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Created_Time_In_Millisecond { get; init; }
        
        /// <summary>
        /// Uses the same converter as Created_Time_In_Millisecond, so both timestamps share one
        /// JSON format.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Modified_Time_In_Millisecond { get; init; }

        /// <summary>
        /// Chains onto whatever the base builder produced, then adds Name to its Data section. The
        /// debugger view is therefore the base display plus this value.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                              .Data.Add(Name);
    
        /// <summary>
        /// Produces the form TeamJsonAttributes { members }. The space before the closing brace is
        /// added only when PrintMembers reports that it wrote something.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("TeamJsonAttributes");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members first and adds ", " only if the base reports it wrote any, then
        /// lists every own property in declaration order. For example, with no base members, Name
        /// "A" and all else unset, the text is Name = A, Description = , Owner = , and so on.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Name = ");
            // Casting to object selects the Append(object) overload, which appends nothing for a
            // null string.
            builder.Append((object)Name);
            builder.Append(", ");
            builder.Append("Description = ");
            builder.Append((object)Description);
            builder.Append(", ");
            builder.Append("Owner = ");
            builder.Append((object)Owner);
            builder.Append(", ");
            builder.Append("Parent_Id = ");
            builder.Append((object)Parent_Id);
            builder.Append(", ");
            builder.Append("Created_By_ZuId = ");
            builder.Append((object)Created_By_ZuId);
            builder.Append(", ");
            builder.Append("Created_Time_In_Millisecond = ");
            // An unset nullable prints as an empty string. A set value prints with
            // DateTimeOffset's default, culture-sensitive ToString.
            builder.Append(this.Created_Time_In_Millisecond.ToString());
            builder.Append(", ");
            builder.Append("Modified_Time_In_Millisecond = ");
            builder.Append(this.Modified_Time_In_Millisecond.ToString());
            // Always returning true tells ToString, and any derived PrintMembers, that text was
            // written, so they add their separator.
            return true;
        }

        /// <summary>
        /// Starts from the base hash. For each property in declaration order, it multiplies the
        /// running value by the same fixed constant and adds that property's default-comparer hash.
        /// Null strings and unset nullables contribute 0. Reordering the properties changes every
        /// resulting hash.
        /// </summary>
        public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Owner)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Parent_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Created_By_ZuId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.GetHashCode(Created_Time_In_Millisecond)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.GetHashCode(Modified_Time_In_Millisecond);

        /// <summary>
        /// The same reference short-circuits to true. Otherwise base.Equals runs first, and because
        /// &amp;&amp; stops at the first false, the property checks run only if it succeeds.
        /// Strings compare ordinally, and two unset nullables count as equal. DateTimeOffset values
        /// compare by instant, so 12:00 +00:00 equals 13:00 +01:00.
        /// </summary>
        public virtual bool Equals(TeamJsonAttributes other) => ((object)this == (object)other) || (base.Equals((JsonAttributes)(other)) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Name, other.Name) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Description, other.Description) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Owner, other.Owner) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Parent_Id, other.Parent_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Created_By_ZuId, other.Created_By_ZuId) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.Equals(Created_Time_In_Millisecond, other.Created_Time_In_Millisecond) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.Equals(Modified_Time_In_Millisecond, other.Modified_Time_In_Millisecond));

        /// <summary>
        /// Copy constructor that with-expressions use to clone the record. The base part is copied
        /// first, then each own property. A property added to this record must also be assigned
        /// here, or clones will carry its default instead.
        /// </summary>
        protected TeamJsonAttributes(TeamJsonAttributes original) : base((JsonAttributes)original)
        {
            Name = original.Name;
            Description = original.Description;
            Owner = original.Owner;
            Parent_Id = original.Parent_Id;
            Created_By_ZuId = original.Created_By_ZuId;
            Created_Time_In_Millisecond = original.Created_Time_In_Millisecond;
            Modified_Time_In_Millisecond = original.Modified_Time_In_Millisecond;
        }

        /// <summary>
        /// The parameterless constructor lets System.Text.Json create the instance before setting
        /// the init-only properties.
        /// </summary>
        public TeamJsonAttributes()
        {
        }
	}

	/// <summary>
	/// Adds no members and only fixes JsonBase's type arguments to TeamUserJsonAttributes and
	/// TeamUserJsonLinks. Data, equality, hashing and printing all come from the base.
	/// </summary>
	public record TeamUserJson : JsonBase<TeamUserJsonAttributes, TeamUserJsonLinks>
    {
        /// <summary>
        /// Reports TeamUserJson as the type that record equality and printing work with, instead of
        /// the base type.
        /// </summary>
        protected override Type EqualityContract => typeof(TeamUserJson);

        /// <summary>
        /// Wraps the base output as TeamUserJson { ... }. The trailing space appears only if the
        /// base PrintMembers returns true.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("TeamUserJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes nothing of its own, so the base's return value alone decides whether ToString
        /// adds the space.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <summary>
        /// No properties are added here, so the base hash already covers everything Equals
        /// compares.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode());

        /// <summary>
        /// True for the same reference, or when the base comparison of the shared JsonBase data
        /// succeeds.
        /// </summary>
        public virtual bool Equals(TeamUserJson other) => ((object)this == (object)other) || base.Equals((JsonBase<TeamUserJsonAttributes, TeamUserJsonLinks>)(other));

        /// <summary>
        /// All state lives in the base, so cloning only runs the base copy constructor.
        /// </summary>
        protected TeamUserJson(TeamUserJson original) : base((JsonBase<TeamUserJsonAttributes, TeamUserJsonLinks>)original)
        {
        }

        /// <summary>
        /// Parameterless constructor used when the record is created empty, for example by a
        /// deserializer.
        /// </summary>
        public TeamUserJson()
        {
        }
	}

	/// <summary>
	/// Links record for TeamUserJson. It adds no properties and inherits all data and comparison
	/// from JsonLinks.
	/// </summary>
	public record TeamUserJsonLinks : JsonLinks
    {
        protected override Type EqualityContract => typeof(TeamUserJsonLinks);

        /// <summary>
        /// The label written is Links rather than the type name, so this text looks the same as
        /// UserJsonLinks output for equal base data.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("Links");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Defers entirely to JsonLinks. Its return value controls the space before the closing
        /// brace.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <summary>
        /// Same as the base hash, since this record declares no properties.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode());

        /// <summary>
        /// Reference check first, then the JsonLinks comparison.
        /// </summary>
        public virtual bool Equals(TeamUserJsonLinks other) => ((object)this == (object)other) || base.Equals((JsonLinks)(other));

        /// <summary>
        /// Clone path for with-expressions; only the base part has state to copy.
        /// </summary>
        protected TeamUserJsonLinks(TeamUserJsonLinks original) : base((JsonLinks)original)
        {
        }

        public TeamUserJsonLinks()
        {
        }
	}

	/// <summary>
	/// Holds the properties of one team-member object. It is declared beside UserJsonAttributes
	/// rather than derived from it. The property lists must therefore be kept in step by hand,
	/// along with the printing, hashing, equality and copy code for each property.
	/// </summary>
	public record TeamUserJsonAttributes : JsonAttributes
    {
        public string Team_Id { get; init; }
        
        public string Display_Name { get; init; }
        
        public string Email_Id { get; init; }
        
        public string Edition { get; init; }
        
        /// <summary>
        /// Numeric codes are nullable longs, so a missing or null JSON value stays null instead of
        /// becoming 0. Member_Type, Role_Id and User_Type all follow this pattern.
        /// </summary>
        public long? Member_Type { get; init; }
        
        public long? Role_Id { get; init; }
        
        public string Status { get; init; }
        
        public long? User_Type { get; init; }
        
        public string ZuId { get; init; }
        
        public string Org_Id { get; init; }
        
        /// <summary>
        /// Uses the named converter instead of default DateTimeOffset handling. It is null when the
        /// JSON omits the value.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Invited_Time { get; init; }
        
        /// <summary>
        /// Shares the converter with Invited_Time, so both timestamps use one JSON format.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Last_Login_Time_In_Millisecond { get; init; }

        /// <summary>
        /// Extends the base builder by putting Email_Id into its Data section and Display_Name into
        /// its Postfix section, in that order.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                              .Data.Add
                                                                                                                   (
                                                                                                                       Email_Id
                                                                                                                   )
                                                                                                              .Postfix.Add(Display_Name);
    
        /// <summary>
        /// Produces TeamUserJsonAttributes { members }, using the same separator rule as the other
        /// records.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("TeamUserJsonAttributes");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Lists the twelve own properties in declaration order after any base members. Numeric
        /// codes print as their digits, so a Member_Type of 3 prints Member_Type = 3. Unset values
        /// leave nothing after the equals sign.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Team_Id = ");
            builder.Append((object)Team_Id);
            builder.Append(", ");
            builder.Append("Display_Name = ");
            builder.Append((object)Display_Name);
            builder.Append(", ");
            builder.Append("Email_Id = ");
            builder.Append((object)Email_Id);
            builder.Append(", ");
            builder.Append("Edition = ");
            builder.Append((object)Edition);
            builder.Append(", ");
            builder.Append("Member_Type = ");
            builder.Append(this.Member_Type.ToString());
            builder.Append(", ");
            builder.Append("Role_Id = ");
            builder.Append(this.Role_Id.ToString());
            builder.Append(", ");
            builder.Append("Status = ");
            builder.Append((object)Status);
            builder.Append(", ");
            builder.Append("User_Type = ");
            builder.Append(this.User_Type.ToString());
            builder.Append(", ");
            builder.Append("ZuId = ");
            builder.Append((object)ZuId);
            builder.Append(", ");
            builder.Append("Org_Id = ");
            builder.Append((object)Org_Id);
            builder.Append(", ");
            builder.Append("Invited_Time = ");
            builder.Append(this.Invited_Time.ToString());
            builder.Append(", ");
            builder.Append("Last_Login_Time_In_Millisecond = ");
            builder.Append(this.Last_Login_Time_In_Millisecond.ToString());
            return true;
        }

        /// <summary>
        /// Folds the twelve own properties into the base hash with one repeated multiplier, in
        /// declaration order. Equals compares the same twelve, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode() => (((((((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Team_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Display_Name)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Email_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Edition)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(Member_Type)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(Role_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Status)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(User_Type)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ZuId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Org_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.GetHashCode(Invited_Time)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.GetHashCode(Last_Login_Time_In_Millisecond);

        /// <summary>
        /// Checks the same reference, then the base, then each of the twelve properties in order,
        /// stopping at the first mismatch. Timestamps compare by instant, not by offset.
        /// </summary>
        public virtual bool Equals(TeamUserJsonAttributes other) => ((object)this == (object)other) || (base.Equals((JsonAttributes)(other)) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Team_Id, other.Team_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Display_Name, other.Display_Name) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Email_Id, other.Email_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Edition, other.Edition) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(Member_Type, other.Member_Type) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(Role_Id, other.Role_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Status, other.Status) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(User_Type, other.User_Type) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(ZuId, other.ZuId) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Org_Id, other.Org_Id) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.Equals(Invited_Time, other.Invited_Time) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<global::System.DateTimeOffset>>.Default.Equals(Last_Login_Time_In_Millisecond, other.Last_Login_Time_In_Millisecond));

        /// <summary>
        /// Copies the base part, then all twelve properties. A property missing from this list
        /// would revert to its default in every with-expression result.
        /// </summary>
        protected TeamUserJsonAttributes(TeamUserJsonAttributes original) : base((JsonAttributes)original)
        {
            Team_Id = original.Team_Id;
            Display_Name = original.Display_Name;
            Email_Id = original.Email_Id;
            Edition = original.Edition;
            Member_Type = original.Member_Type;
            Role_Id = original.Role_Id;
            Status = original.Status;
            User_Type = original.User_Type;
            ZuId = original.ZuId;
            Org_Id = original.Org_Id;
            Invited_Time = original.Invited_Time;
            Last_Login_Time_In_Millisecond = original.Last_Login_Time_In_Millisecond;
        }

        /// <summary>
        /// Parameterless constructor for deserialization and object initializers.
        /// </summary>
        public TeamUserJsonAttributes()
        {
        }
	}

	/// <summary>
	/// Adds no members. It binds JsonBase to UserJsonAttributes and UserJsonLinks, and all
	/// behaviour comes from the base.
	/// </summary>
	public record UserJson : JsonBase<UserJsonAttributes, UserJsonLinks>
    {
        /// <summary>
        /// Reports UserJson as the type that record equality and printing work with.
        /// </summary>
        protected override Type EqualityContract => typeof(UserJson);

        /// <summary>
        /// Wraps the base output as UserJson { ... }, adding the space only when the base wrote
        /// members.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("UserJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Contributes no text; it passes the base result through unchanged.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <summary>
        /// Declares no properties, so the base hash covers everything Equals compares.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode());

        /// <summary>
        /// Equal when the same reference, or when the JsonBase comparison succeeds.
        /// </summary>
        public virtual bool Equals(UserJson other) => ((object)this == (object)other) || base.Equals((JsonBase<UserJsonAttributes, UserJsonLinks>)(other));

        /// <summary>
        /// Cloning copies only the base part, since that is where all state lives.
        /// </summary>
        protected UserJson(UserJson original) : base((JsonBase<UserJsonAttributes, UserJsonLinks>)original)
        {
        }

        /// <summary>
        /// Parameterless constructor used when the record is created empty.
        /// </summary>
        public UserJson()
        {
        }
	}

	/// <summary>
	/// Links record for UserJson. It declares no properties and relies on JsonLinks for data and
	/// comparison.
	/// </summary>
	public record UserJsonLinks : JsonLinks
    {
        protected override Type EqualityContract => typeof(UserJsonLinks);

        /// <summary>
        /// Prints the label Links, as TeamUserJsonLinks does, followed by the base members.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("Links");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Returns the base result, which decides the space before the closing brace.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <summary>
        /// Unchanged base hash, as this record adds no properties.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode());

        /// <summary>
        /// Reference check first, then the JsonLinks comparison.
        /// </summary>
        public virtual bool Equals(UserJsonLinks other) => ((object)this == (object)other) || base.Equals((JsonLinks)(other));

        /// <summary>
        /// Clone path for with-expressions; only the base part is copied.
        /// </summary>
        protected UserJsonLinks(UserJsonLinks original) : base((JsonLinks)original)
        {
        }

        public UserJsonLinks()
        {
        }
	}

	/// <summary>
	/// Has the same properties as TeamUserJsonAttributes minus Team_Id and the two timestamps. It
	/// therefore carries no property-level converters.
	/// </summary>
	public record UserJsonAttributes : JsonAttributes
    {
        public string Display_Name { get; init; }
        
        public string Email_Id { get; init; }
        
        public string Edition { get; init; }
        
        /// <summary>
        /// Nullable so that an absent JSON value stays null rather than 0. Role_Id and User_Type
        /// follow the same rule.
        /// </summary>
        public long? Member_Type { get; init; }
        
        public long? Role_Id { get; init; }
        
        public string Status { get; init; }
        
        public long? User_Type { get; init; }
        
        public string ZuId { get; init; }
        
        public string Org_Id { get; init; }

        /// <summary>
        /// Adds Email_Id to the base builder's Data section and Display_Name to its Postfix
        /// section, as TeamUserJsonAttributes does.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                              .Data.Add
                                                                                                                   (
                                                                                                                       Email_Id
                                                                                                                   )
                                                                                                              .Postfix.Add(Display_Name);
    
        /// <summary>
        /// Produces UserJsonAttributes { members }, adding the space only when PrintMembers reports
        /// output.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("UserJsonAttributes");
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the nine own properties in declaration order after any base members. Null strings
        /// and unset numbers leave the value empty, as in Status = , when Status is null.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Display_Name = ");
            builder.Append((object)Display_Name);
            builder.Append(", ");
            builder.Append("Email_Id = ");
            builder.Append((object)Email_Id);
            builder.Append(", ");
            builder.Append("Edition = ");
            builder.Append((object)Edition);
            builder.Append(", ");
            builder.Append("Member_Type = ");
            builder.Append(this.Member_Type.ToString());
            builder.Append(", ");
            builder.Append("Role_Id = ");
            builder.Append(this.Role_Id.ToString());
            builder.Append(", ");
            builder.Append("Status = ");
            builder.Append((object)Status);
            builder.Append(", ");
            builder.Append("User_Type = ");
            builder.Append(this.User_Type.ToString());
            builder.Append(", ");
            builder.Append("ZuId = ");
            builder.Append((object)ZuId);
            builder.Append(", ");
            builder.Append("Org_Id = ");
            builder.Append((object)Org_Id);
            return true;
        }

        /// <summary>
        /// Folds the nine own properties into the base hash in declaration order with the same
        /// repeated multiplier. This matches the nine compared in Equals.
        /// </summary>
        public override int GetHashCode() => ((((((((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Display_Name)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Email_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Edition)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(Member_Type)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(Role_Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Status)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.GetHashCode(User_Type)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ZuId)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Org_Id);

        /// <summary>
        /// Checks the same reference, then the base, then each of the nine properties with ordinal
        /// string and value-based nullable comparison, stopping at the first mismatch.
        /// </summary>
        public virtual bool Equals(UserJsonAttributes other) => ((object)this == (object)other) || (base.Equals((JsonAttributes)(other)) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Display_Name, other.Display_Name) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Email_Id, other.Email_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Edition, other.Edition) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(Member_Type, other.Member_Type) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(Role_Id, other.Role_Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Status, other.Status) && global::System.Collections.Generic.EqualityComparer<global::System.Nullable<long>>.Default.Equals(User_Type, other.User_Type) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(ZuId, other.ZuId) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Org_Id, other.Org_Id));

        /// <summary>
        /// Copies the base part and then all nine properties, so with-expressions keep every value
        /// not explicitly replaced.
        /// </summary>
        protected UserJsonAttributes(UserJsonAttributes original) : base((JsonAttributes)original)
        {
            Display_Name = original.Display_Name;
            Email_Id = original.Email_Id;
            Edition = original.Edition;
            Member_Type = original.Member_Type;
            Role_Id = original.Role_Id;
            Status = original.Status;
            User_Type = original.User_Type;
            ZuId = original.ZuId;
            Org_Id = original.Org_Id;
        }

        /// <summary>
        /// Parameterless constructor so a deserializer can create the record before assigning its
        /// init-only properties.
        /// </summary>
        public UserJsonAttributes()
        {
        }
	}

#endregion Classes
}
