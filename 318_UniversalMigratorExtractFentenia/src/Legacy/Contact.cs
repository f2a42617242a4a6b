using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable SYSLIB1054, SYSTEM1018, UM0002

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	/// <summary>
	/// Contains the details of people or companies within your database.
	/// </summary>
	internal partial record Contact : LegacyRecord<long>
	{
		/// <summary>
		/// The Person or Company type of an item.
		/// </summary>
		public required ContactType Type { get; init; }

		/// <summary>
		/// The primary key of the Company, if the Type is 'Person'. <c>null</c> if the Type is 'Company' ([people] table).
		/// </summary>
		public required long? CompanyId { get; init; }

		/// <summary>
		/// The name of the Company, the Person works at.
		/// </summary>
		public required string? Company { get; init; }

		/// <summary>
		/// The person's job title.
		/// </summary>
		public required string? CompanyTitle { get; init; }

		/// <summary>
		/// The name with prefix (Title) for a person and the name for a company.
		/// </summary>
		public required string? Name { get; init; }

		/// <summary>
		/// The person's first name.
		/// </summary>
		public required string? FirstName { get; init; }

		/// <summary>
		/// The person's middle name.
		/// </summary>
		public required string? MiddleName { get; init; }

		/// <summary>
		/// The person's last name.
		/// </summary>
		public required string? LastName { get; init; }

		/// <summary>
		/// The person's prefix (e.g. Mr., Mrs., Miss, Ms, Dr. Eng., Prof., Hon., etc.).
		/// </summary>
		public required string? Prefix { get; init; }

		/// <summary>
		/// The person's suffix name (e.g. Esq., B.A. LL.D., Phd).
		/// </summary>
		public required string? Suffix { get; init; }

		/// <summary>
		/// Used when addressing a letter (e.g. Dear John).
		/// </summary>
		public required string? Salutation { get; init; }

		/// <summary>
		/// Notes pertaining to this item.
		/// </summary>
		public required string? Memo { get; init; }

		/// <summary>
		/// The date and time UTC the record was created.
		/// </summary>
		public required DateTime? Created_At_Utc { get; init; }

		/// <summary>
		/// The date and time UTC the record was last updated.
		/// </summary>
		public required DateTime? Updated_At_Utc { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(this.Type)
				.Data.Add(this.Name);

		/// <summary>
		/// Each lambda names a column from the SQL below, so renaming a column or alias there means
		/// changing the lambda here.
		/// </summary>
		private static Contact Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(static key => key.Id),
				Type = ContactTypes.Parse(Context.TryParseLong(static key => key.Person_Type)),
				CompanyId = Context.TryParseLong(static key => key.Pointer_to_Owner).ZeroIsNull(),
				Company = Context.TryParseString(static key => key.Company_Name, IsMandatory: true),
				CompanyTitle = Context.TryParseString(static key => key.sTitle, IsMandatory: true),
				Name = Context.TryParseString(static key => key.Name, IsMandatory: true),
				FirstName = Context.TryParseString(static key => key.First_Name, IsMandatory: true),
				MiddleName = Context.TryParseString(static key => key.Middle_Initial, IsMandatory: true),
				LastName = Context.TryParseString(static key => key.Last_Name, IsMandatory: true),
				Prefix = Context.TryParseString(static key => key.Pre_Title, IsMandatory: true),
				Suffix = Context.TryParseString(static key => key.Suffix, IsMandatory: true),
				Salutation = Context.TryParseString(static key => key.ATTN, IsMandatory: true),
				Memo = Context.TryParseString(static key => key.Memo, IsMandatory: true),
				Created_At_Utc = Context.Created_At_Utc(static key => key.CreatedDate),
				Updated_At_Utc = Context.Updated_At_Utc(static key => key.LastUpdatedDate)
			};

		/// <summary>
		/// Lists all records from the source.
		/// </summary>
		public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The query reads the whole [People] table with no filter, so people and companies
			// arrive together and are told apart only by Person_Type. [ID] is aliased to [Id] to
			// match the parser.
			const string SQL = @"select [ID] as [Id], [Person_Type], [Pointer_to_Owner], [Company_Name], [sTitle], [Name], [First_Name], [Middle_Initial], [Last_Name], [Pre_Title], [Suffix], [ATTN], [Memo], [CreatedDate], [LastUpdatedDate] from [People];";

			// The sequence is lazy, so the query runs only when the caller enumerates it, and
			// Token is passed through for cancellation.
			return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder __builder = new();
			__builder.Append("Contact");
			__builder.Append(" { ");
			// The space goes before the closing brace only when members were printed.
			if (PrintMembers(__builder))
			{
				__builder.Append(' ');
			}
			__builder.Append('}');
			return __builder.ToString();
		}

		/// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder)
		{
			// A separator is added after the base members only if the base printed any.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append(nameof(Type));
			builder.Append(" = ");
			// The members are printed in declaration order, matching the order used in GetHashCode
			// and Equals.
			builder.Append(Type.ToString());
			builder.Append(", ");
			builder.Append(nameof(CompanyId));
			builder.Append(" = ");
			// A null CompanyId prints as an empty string, because Nullable<long>.ToString returns
			// "" when there is no value.
			builder.Append(CompanyId.ToString());
			builder.Append(", ");
			builder.Append(nameof(Company));
			builder.Append(" = ");
			builder.Append(Company);
			builder.Append(", ");
			builder.Append(nameof(CompanyTitle));
			builder.Append(" = ");
			builder.Append(CompanyTitle);
			builder.Append(", ");
			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(Name);
			builder.Append(", ");
			builder.Append(nameof(FirstName));
			builder.Append(" = ");
			builder.Append(FirstName);
			builder.Append(", ");
			builder.Append(nameof(MiddleName));
			builder.Append(" = ");
			builder.Append(MiddleName);
			builder.Append(", ");
			builder.Append(nameof(LastName));
			builder.Append(" = ");
			builder.Append(LastName);
			builder.Append(", ");
			builder.Append(nameof(Prefix));
			builder.Append(" = ");
			builder.Append(Prefix);
			builder.Append(", ");
			builder.Append(nameof(Suffix));
			builder.Append(" = ");
			builder.Append(Suffix);
			builder.Append(", ");
			builder.Append(nameof(Salutation));
			builder.Append(" = ");
			builder.Append(Salutation);
			builder.Append(", ");
			builder.Append(nameof(Memo));
			builder.Append(" = ");
			builder.Append(Memo);
			builder.Append(", ");
			builder.Append(nameof(Created_At_Utc));
			builder.Append(" = ");
			// A null timestamp likewise prints as empty.
			builder.Append(Created_At_Utc.ToString());
			builder.Append(", ");
			builder.Append(nameof(Updated_At_Utc));
			builder.Append(" = ");
			builder.Append(Updated_At_Utc.ToString());
			return true;
		}

		/// <inheritdoc />
		public override int GetHashCode() => (((((((((((((((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<ContactType>.Default.GetHashCode(Type)) * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(CompanyId)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Company)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(CompanyTitle)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(FirstName)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(MiddleName)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(LastName)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Prefix)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Suffix)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Salutation)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Memo)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Utc)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Utc);

		/// <inheritdoc />
		public virtual bool Equals(Contact? other) => ((object)this == (object?)other) || (base.Equals(other) && EqualityComparer<ContactType>.Default.Equals(Type, other.Type) && EqualityComparer<long?>.Default.Equals(CompanyId, other.CompanyId) && EqualityComparer<string?>.Default.Equals(Company, other.Company) && EqualityComparer<string?>.Default.Equals(CompanyTitle, other.CompanyTitle) && EqualityComparer<string?>.Default.Equals(Name, other.Name) && EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string?>.Default.Equals(LastName, other.LastName) && EqualityComparer<string?>.Default.Equals(Prefix, other.Prefix) && EqualityComparer<string?>.Default.Equals(Suffix, other.Suffix) && EqualityComparer<string?>.Default.Equals(Salutation, other.Salutation) && EqualityComparer<string?>.Default.Equals(Memo, other.Memo) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Utc, other.Created_At_Utc) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Utc, other.Updated_At_Utc));
	}
}
