/*
 * Holds one fee-or-cost activity row from the legacy database as an immutable record, and streams
 * such rows by running the command "Legacy_FeesCosts_Activity" through the shared ListAsync
 * helper. That helper is given this type's Parser, which maps each named column onto an init-only
 * property. The hand-written Equals, GetHashCode, PrintMembers and copy constructor each walk the
 * same list of stored properties. They stay consistent only while every new property is added to
 * all of them and to Parser. Description is derived from its two parts: it is printed but never
 * compared, hashed or copied.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using static UniversalMigrator.Storage.Legacy.LegacyParser;
    using static System.Data.IDataReaderParserContextExtensionsSafe;
    
    /// <summary>
    /// Derives from LegacyRecord&lt;long&gt;, which declares the Id that Parser sets. Each override
    /// below calls the base member first and then handles this type's own fields.
    /// </summary>
    internal record FeesCosts_Activity : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        /// <summary>
        /// Returning this exact type makes record equality treat a FeesCosts_Activity and a record
        /// of any other type as unequal, even when their fields match.
        /// </summary>
        protected override System.Type EqualityContract { get {
            return typeof(FeesCosts_Activity);
        } }
        
        public long Page0_Serial { get; init; }
        public FeesCostsType Type { get; init; }
        public FeesCostsStatus Status { get; init; }
        public long Work_Id { get; init; }
        /// <summary>
        /// String properties start as empty strings, so a record built with the parameterless
        /// constructor and no initializer holds empty text rather than null. Parser assigns every
        /// one of them.
        /// </summary>
        public string Timekeeper { get; init; } = "";
        public long User_Id { get; init; }
        public long Client_Id { get; init; }
        public long Matter_Id { get; init; }
        public string Client_Code { get; init; } = "";
        public string Matter_Code { get; init; } = "";
        public string Client_Name { get; init; } = "";
        public string Title { get; init; } = "";
        public DateTime Date { get; init; }
        /// <summary>
        /// Filled by Parser using the TimeSpanFormat.Iso8601NoZeroDays format rather than as a
        /// plain number.
        /// </summary>
        public TimeSpan Fee_Duration { get; init; }
        public decimal Fee_HourlyRate { get; init; }
        public decimal Fee_Amount { get; init; }
        public decimal Fee_Amount_Pymt { get; init; }
        public decimal Cost_Units { get; init; }
        public decimal Cost_UnitPrice { get; init; }
        public decimal Cost_Amount { get; init; }
        public decimal Cost_Amount_Payment { get; init; }
        public string Description_Part1 { get; init; } = "";
        public string Description_Part2 { get; init; } = "";
        /// <summary>
        /// Computed on every read by plain concatenation, with no separator inserted. For example,
        /// "Draft " and "letter" give "Draft letter", so any space must already be in the stored
        /// parts. Because the two parts fully determine it, Equals and GetHashCode leave it out.
        /// </summary>
        public string Description
        {
            get
            {
                return Description_Part1 + Description_Part2;
            }
        }
        public long Invoice_Number { get; init; }
        public long Bill_Id { get; init; }
        
        /// <summary>
        /// Adds Type, Status and only the first description part to the base debugger text, not the
        /// joined Description.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Type).Status.Add(this.Status).Data.Add(this.Description_Part1);
        }
        
        /// <summary>
        /// Builds one record from the current reader row, looking up each value by column name, so
        /// the order of the initializers does not have to follow the column order. Every string
        /// column is read with throwOnNull: true, unlike the numeric, date and duration columns.
        /// Status is read as text, parsed, converted with AsFeesCostsStatus, and then resolved by
        /// GetValue with FeesCostsStatus.Unknown passed as the fallback. Id is assigned here too,
        /// although it belongs to the base record.
        /// </summary>
        private static FeesCosts_Activity Parser(System.Data.DataReaderParserContext Context)
        {
            return new FeesCosts_Activity
            {
                Page0_Serial = Context.TryParseLong("Page0_Serial"),
                Type = Context.TryParseEnum<FeesCostsType>("Type"),
                Status = FeesCostsStatusEnumStructParserExtensions.AsFeesCostsStatus(System.StringExtensions_Parse.Parse(Context.TryParseString("Status", throwOnNull: true))).GetValue(FeesCostsStatus.Unknown),
                Work_Id = Context.TryParseLong("Work_Id"),
                User_Id = Context.TryParseLong("User_Id"),
                Matter_Id = Context.TryParseLong("Matter_Id"),
                Matter_Code = Context.TryParseString("Matter_Code", throwOnNull: true),
                Title = Context.TryParseString("Title", throwOnNull: true),
                Client_Id = Context.TryParseLong("Client_Id"),
                Client_Code = Context.TryParseString("Client_Code", throwOnNull: true),
                Client_Name = Context.TryParseString("Client_Name", throwOnNull: true),
                Bill_Id = Context.TryParseLong("Bill_Id"),
                Invoice_Number = Context.TryParseLong("Invoice_Number"),
                Cost_Units = Context.TryParseDecimal("Cost_Units"),
                Cost_UnitPrice = Context.TryParseDecimal("Cost_UnitPrice"),
                Cost_Amount = Context.TryParseDecimal("Cost_Amount"),
                Cost_Amount_Payment = Context.TryParseDecimal("Cost_Amount_Payment"),
                Fee_Duration = Context.TryParseTimeSpan("Fee_Duration", System.Data.TimeSpanFormat.Iso8601NoZeroDays),
                Fee_HourlyRate = Context.TryParseDecimal("Fee_HourlyRate"),
                Fee_Amount = Context.TryParseDecimal("Fee_Amount"),
                Fee_Amount_Pymt = Context.TryParseDecimal("Fee_Amount_Pymt"),
                Id = Context.TryParseLong("Id"),
                Description_Part1 = Context.TryParseString("Description_Part1", throwOnNull: true),
                Description_Part2 = Context.TryParseString("Description_Part2", throwOnNull: true),
                Date = Context.TryParseDateTime("Date"),
                Timekeeper = Context.TryParseString("Timekeeper", throwOnNull: true)
            };
        }
        
        /// <summary>
        /// Passes the connection string and type, this type's Parser and the command name to the
        /// shared ListAsync helper. Token is passed on unchanged, so cancellation reaches the
        /// helper.
        /// </summary>
        public static System.Collections.Generic.IAsyncEnumerable<FeesCosts_Activity> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
        {
            // Name of the command run against the legacy database; it has to match the name the
            // database uses for it.
            string Command = "Legacy_FeesCosts_Activity";
            return ListAsync<FeesCosts_Activity>(ConnectionString, ConnectionType, Parser, Command, Token);
        }
        
        /// <summary>
        /// Follows the record ToString layout: type name, " { ", the members, then "}". For
        /// example, the output ends with "Bill_Id = 7 }".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder Builder = new System.Text.StringBuilder();
            Builder.Append("FeesCosts_Activity");
            Builder.Append(" { ");
            // PrintMembers in this type always returns true, so a space always separates the last
            // member from the closing brace.
            if (PrintMembers(Builder))
            {
                Builder.Append(" ");
            }
            Builder.Append("}");
            return Builder.ToString();
        }
        
        /// <summary>
        /// Appends every stored property, plus the computed Description, in declaration order after
        /// whatever the base wrote. Strings are written raw, with no quotes, so an empty Title
        /// shows as "Title = " followed directly by the next comma.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            // The comma is written only when the base reports that it printed something, so the
            // list never starts with a stray separator.
            if (base.PrintMembers(builder)) {
                builder.Append(", ");
            }
            builder.Append("Page0_Serial = ");
            builder.Append(this.Page0_Serial.ToString());
            builder.Append(", Type = ");
            builder.Append(this.Type.ToString());
            builder.Append(", Status = ");
            builder.Append(this.Status.ToString());
            builder.Append(", Work_Id = ");
            builder.Append(this.Work_Id.ToString());
            builder.Append(", Timekeeper = ");
            builder.Append(this.Timekeeper);
            builder.Append(", User_Id = ");
            builder.Append(this.User_Id.ToString());
            builder.Append(", Client_Id = ");
            builder.Append(this.Client_Id.ToString());
            builder.Append(", Matter_Id = ");
            builder.Append(this.Matter_Id.ToString());
            builder.Append(", Client_Code = ");
            builder.Append(this.Client_Code);
            builder.Append(", Matter_Code = ");
            builder.Append(this.Matter_Code);
            builder.Append(", Client_Name = ");
            builder.Append(this.Client_Name);
            builder.Append(", Title = ");
            builder.Append(this.Title);
            builder.Append(", Date = ");
            builder.Append(this.Date.ToString());
            builder.Append(", Fee_Duration = ");
            builder.Append(this.Fee_Duration.ToString());
            builder.Append(", Fee_HourlyRate = ");
            builder.Append(this.Fee_HourlyRate.ToString());
            builder.Append(", Fee_Amount = ");
            builder.Append(this.Fee_Amount.ToString());
            builder.Append(", Fee_Amount_Pymt = ");
            builder.Append(this.Fee_Amount_Pymt.ToString());
            builder.Append(", Cost_Units = ");
            builder.Append(this.Cost_Units.ToString());
            builder.Append(", Cost_UnitPrice = ");
            builder.Append(this.Cost_UnitPrice.ToString());
            builder.Append(", Cost_Amount = ");
            builder.Append(this.Cost_Amount.ToString());
            builder.Append(", Cost_Amount_Payment = ");
            builder.Append(this.Cost_Amount_Payment.ToString());
            builder.Append(", Description_Part1 = ");
            builder.Append(this.Description_Part1);
            builder.Append(", Description_Part2 = ");
            builder.Append(this.Description_Part2);
            // Repeats the two parts already printed above as one joined string, so a long
            // description appears twice in the output.
            builder.Append(", Description = ");
            builder.Append(this.Description);
            builder.Append(", Invoice_Number = ");
            builder.Append(this.Invoice_Number.ToString());
            builder.Append(", Bill_Id = ");
            builder.Append(this.Bill_Id.ToString());
            // Returning true tells ToString, and any derived PrintMembers, that members were
            // written.
            return true;
        }
        
        /// <summary>
        /// Starts from the base hash and folds in, in the same order, every field that Equals
        /// compares: each step computes hash * -1521134295 + fieldHash. Using the same fields as
        /// Equals keeps equal records hashing equal. Decimal hashing ignores trailing zeros, so
        /// 1.0m and 1.00m hash alike, just as they compare equal, even though ToString shows them
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((((((((((((((((((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Page0_Serial)) * -1521134295 + System.Collections.Generic.EqualityComparer<FeesCostsType>.Default.GetHashCode(this.Type)) * -1521134295 + System.Collections.Generic.EqualityComparer<FeesCostsStatus>.Default.GetHashCode(this.Status)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Work_Id)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Timekeeper)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.User_Id)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Client_Id)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Matter_Id)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Client_Code)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Matter_Code)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Client_Name)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Title)) * -1521134295 + System.Collections.Generic.EqualityComparer<DateTime>.Default.GetHashCode(this.Date)) * -1521134295 + System.Collections.Generic.EqualityComparer<TimeSpan>.Default.GetHashCode(this.Fee_Duration)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Fee_HourlyRate)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Fee_Amount)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Fee_Amount_Pymt)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Cost_Units)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Cost_UnitPrice)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Cost_Amount)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Cost_Amount_Payment)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Description_Part1)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Description_Part2)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Invoice_Number)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Bill_Id);
        }
        
        /// <summary>
        /// Returns true at once when both are the same reference. Otherwise the base equality must
        /// hold and every stored field must match under its default comparer. Strings therefore
        /// compare ordinally, so "abc" and "ABC" differ. Because &amp;&amp; binds tighter than ||,
        /// the whole field chain belongs to the second branch.
        /// </summary>
        public virtual bool Equals(FeesCosts_Activity other)
        {
            return (object)this == (object)other || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<long>)other)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Page0_Serial, other.Page0_Serial)
            && System.Collections.Generic.EqualityComparer<FeesCostsType>.Default.Equals(this.Type, other.Type)
            && System.Collections.Generic.EqualityComparer<FeesCostsStatus>.Default.Equals(this.Status, other.Status)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Work_Id, other.Work_Id)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Timekeeper, other.Timekeeper)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.User_Id, other.User_Id)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Client_Id, other.Client_Id)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Matter_Id, other.Matter_Id)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Client_Code, other.Client_Code)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Matter_Code, other.Matter_Code)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Client_Name, other.Client_Name)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Title, other.Title)
            && System.Collections.Generic.EqualityComparer<DateTime>.Default.Equals(this.Date, other.Date)
            && System.Collections.Generic.EqualityComparer<TimeSpan>.Default.Equals(this.Fee_Duration, other.Fee_Duration)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Fee_HourlyRate, other.Fee_HourlyRate)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Fee_Amount, other.Fee_Amount)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Fee_Amount_Pymt, other.Fee_Amount_Pymt)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Cost_Units, other.Cost_Units)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Cost_UnitPrice, other.Cost_UnitPrice)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Cost_Amount, other.Cost_Amount)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Cost_Amount_Payment, other.Cost_Amount_Payment)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Description_Part1, other.Description_Part1)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Description_Part2, other.Description_Part2)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Invoice_Number, other.Invoice_Number)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Bill_Id, other.Bill_Id);
        }
        
        /// <summary>
        /// Copy constructor used by with-expressions: it copies the base part first, then each
        /// stored property, while Description needs no copy because it is computed. A property left
        /// out here would come back at its default value in every copy.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected FeesCosts_Activity(FeesCosts_Activity original)
            : base(original)
        {
            Page0_Serial = original.Page0_Serial;
            Type = original.Type;
            Status = original.Status;
            Work_Id = original.Work_Id;
            Timekeeper = original.Timekeeper;
            User_Id = original.User_Id;
            Client_Id = original.Client_Id;
            Matter_Id = original.Matter_Id;
            Client_Code = original.Client_Code;
            Matter_Code = original.Matter_Code;
            Client_Name = original.Client_Name;
            Title = original.Title;
            Date = original.Date;
            Fee_Duration = original.Fee_Duration;
            Fee_HourlyRate = original.Fee_HourlyRate;
            Fee_Amount = original.Fee_Amount;
            Fee_Amount_Pymt = original.Fee_Amount_Pymt;
            Cost_Units = original.Cost_Units;
            Cost_UnitPrice = original.Cost_UnitPrice;
            Cost_Amount = original.Cost_Amount;
            Cost_Amount_Payment = original.Cost_Amount_Payment;
            Description_Part1 = original.Description_Part1;
            Description_Part2 = original.Description_Part2;
            Invoice_Number = original.Invoice_Number;
            Bill_Id = original.Bill_Id;
        }
        
        /// <summary>
        /// Needed by the object initializer in Parser; numbers start at zero and strings start
        /// empty until the initializer sets them.
        /// </summary>
        public FeesCosts_Activity()
            : base()
        {
        }
    }
}
