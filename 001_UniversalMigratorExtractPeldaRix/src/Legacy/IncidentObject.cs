/*
 * Reads incident rows from a legacy database into immutable incident records. ListAsync hands the
 * SQL text held on A and the private Parser to LegacyParser.ListAsync, which supplies rows as a
 * DataReaderParserContext. Parser reads the columns through that context into one record. Besides
 * the incident columns, the record carries the Id and the created/updated user and time fields
 * inherited from AuditRecord<long>, which Parser also fills.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
    /// <summary>
    /// Every property is required, so any object initializer, Parser included, must set all of
    /// them. Init-only setters keep a record unchanged after construction.
    /// </summary>
    internal record IncidentObject : AuditRecord<long>
    {
        /// <summary>
        /// The three id fields are nullable; Parser passes each parsed long through DefaultIsNull
        /// with 0 before storing it.
        /// </summary>
        public required long? Matter_Id { get; init; }

        public required long? Employer_Id { get; init; }

        public required long? Carrier_Id { get; init; }

        /// <summary>
        /// The three dates are nullable; Parser passes each parsed value through OldIsNull before
        /// storing it.
        /// </summary>
        public required DateTime? IncidentDate { get; init; }

        public required DateTime? StatementOfLossDate { get; init; }

        public required DateTime? DateNotified { get; init; }

        /// <summary>
        /// Unlike the dates, the two flags are plain bools read with TryParseBoolYN, so they cannot
        /// hold null.
        /// </summary>
        public required bool IndividualLiability { get; init; }

        public required bool CompensateIndividual { get; init; }

        /// <summary>
        /// Comp_Rate and CompRate are read from the same name in Parser. Comp_Rate passes through
        /// DefaultIsNull with 0m into a nullable decimal.
        /// </summary>
        public required decimal? Comp_Rate { get; init; }

        public required string Place { get; init; }

        public required string Street { get; init; }

        public required string City { get; init; }

        public required string County { get; init; }

        public required string State { get; init; }

        public required string Venue { get; init; }

        public required string InjuryType { get; init; }

        public required string PersonNotified { get; init; }

        public required string Claim_Number { get; init; }

        public required string State_Number { get; init; }

        public required string Occupation { get; init; }

        public required string JobDescription { get; init; }

        public required string JobDuties { get; init; }

        public required string Liability { get; init; }

        public required string Coverage { get; init; }

        /// <summary>
        /// Keeps the parsed decimal from the same source as Comp_Rate as is, with no DefaultIsNull
        /// step.
        /// </summary>
        public required decimal CompRate { get; init; }

        public required string Damages { get; init; }

        /// <summary>
        /// Parser fills this from the notes column name, not one named for comments.
        /// </summary>
        public required string Comments { get; init; }

        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
        {
            // Adds Place as data and Matter_Id as a postfix expression on top of the base display,
            // so a debugger entry shows the place and its matter id after the base fields.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Place).Postfix.AddExpression(this.Matter_Id, A.Exp);
        }

        /// <summary>
        /// Builds one record from the row the context exposes. Plain strings are taken straight
        /// from TryParseString with no extra step.
        /// </summary>
        private static global::UniversalMigrator.Extract.PeldaRix.Legacy.IncidentObject Parser(global::System.Data.DataReaderParserContext Context) => new global::UniversalMigrator.Extract.PeldaRix.Legacy.IncidentObject
        {
            // Id and the four audit fields at the end are inherited from AuditRecord<long>. The
            // audit values come from the context's Created_By, Updated_By, Created_At and
            // Updated_At helpers rather than TryParse methods. IncidentDate is the only field read
            // with two names, a column name and a property name.
            Id = Context.TryParseLong(A.IdPropertyName),
            Matter_Id = Context.TryParseLong(A.Matter_IdColumnName).DefaultIsNull(0L),
            Employer_Id = Context.TryParseLong(A.Employer_IdColumnName).DefaultIsNull(0L),
            Carrier_Id = Context.TryParseLong(A.Carrier_IdColumnName).DefaultIsNull(0L),
            IncidentDate = Context.TryParseDateTime(A.IncidentDateColumnName, A.IncidentDatePropertyName).OldIsNull(),
            StatementOfLossDate = Context.TryParseDateTime(A.StatementOfLossDateColumnName).OldIsNull(),
            DateNotified = Context.TryParseDateTime(A.DateNotifiedColumnName).OldIsNull(),
            IndividualLiability = Context.TryParseBoolYN(A.IndividualLiabilityColumnName),
            CompensateIndividual = Context.TryParseBoolYN(A.CompensateIndividualColumnName),
            Comp_Rate = Context.TryParseDecimal(A.Comp_RatePropertyName).DefaultIsNull(0m),
            Place = Context.TryParseString(A.PlacePropertyName),
            Street = Context.TryParseString(A.StreetColumnName),
            City = Context.TryParseString(A.CityPropertyName),
            County = Context.TryParseString(A.CountyColumnName),
            State = Context.TryParseString(A.StatePropertyName),
            Venue = Context.TryParseString(A.VenueColumnName),
            PersonNotified = Context.TryParseString(A.PersonNotifiedColumnName),
            Claim_Number = Context.TryParseString(A.Claim_NumberColumnName),
            State_Number = Context.TryParseString(A.State_NumberColumnName),
            Occupation = Context.TryParseString(A.OccupationColumnName),
            JobDescription = Context.TryParseString(A.JobDescriptionColumnName),
            JobDuties = Context.TryParseString(A.JobDutiesColumnName),
            Liability = Context.TryParseString(A.LiabilityColumnName),
            Coverage = Context.TryParseString(A.CoverageColumnName),
            Damages = Context.TryParseString(A.DamagesColumnName),
            Comments = Context.TryParseString(A.NotesColumnName),
            CompRate = Context.TryParseDecimal(A.Comp_RatePropertyName),
            InjuryType = Context.TryParseString(A.InjuryTypeColumnName),
            Created_By_UserId = Context.Created_By(A.CreatedByColumnName),
            Updated_By_UserId = Context.Updated_By(A.ModifiedByColumnName),
            Created_At_Local = Context.Created_At(A.CreatedWhenColumnName),
            Updated_At_Local = Context.Updated_At(A.ModifiedWhenColumnName),
        };

        /// <summary>
        /// Token defaults to none, so callers may omit it; the connection string and connection
        /// type are passed straight through.
        /// </summary>
        public static global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Extract.PeldaRix.Legacy.IncidentObject> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Sql = A.IncidentObjectSql;

            // LegacyParser.ListAsync receives Parser as the row-mapping delegate together with the
            // SQL, and its sequence is returned unchanged.
            return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
