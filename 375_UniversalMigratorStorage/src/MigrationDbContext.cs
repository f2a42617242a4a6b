/*
 * Builds the Entity Framework Core model for a migration store that saves each listed packet type
 * as a Frame<TPacket> row in its own table, next to conversion tables and a keyless vocabulary
 * table. OnModelCreating works in a fixed order. It maps the packet tables first, then numbers the
 * columns of each table, then applies defaults, required flags and converters by CLR type, and
 * last sets up the shared Frame key, indexes and owned parts. A later step can override an earlier
 * one on the same property. EnsureCreatedAsync creates the database and seeds one log frame
 * describing the machine and build, but only when the database was newly created.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;

namespace UniversalMigrator.Storage;

public abstract class MigrationDbContext : DbContext
{
    /// <summary>
    /// Derived contexts return a new context of their own kind; the stored Options below are there
    /// for them to build it from.
    /// </summary>
    public abstract MigrationDbContext Clone();
    /// <summary>
    /// Typed access to the frame table for one packet type, e.g. DbSet&lt;NotePacket&gt;() gives
    /// the set of Frame&lt;NotePacket&gt;, whose table OnModelCreating names through
    /// MigrationDbContextTables.
    /// </summary>
    public DbSet<Frame<TPacket>> DbSet<TPacket>() where TPacket : Packet, new() => Set<Frame<TPacket>>();
    /// <summary>
    /// The transformation tables: the conversions, and the packet types they are converted to.
    /// </summary>
    public DbSet<UniversalMigrator.Data.Tables.Migration_Transformation_Conversion> Migration_Transformation_Conversions => Set<UniversalMigrator.Data.Tables.Migration_Transformation_Conversion>();
    public DbSet<UniversalMigrator.Data.Tables.Migration_Transformation_ConversionRelation_To> Migration_Transformation_ConversionRelation_Tos => Set<UniversalMigrator.Data.Tables.Migration_Transformation_ConversionRelation_To>();
    /// <summary>
    /// Kept after the base constructor consumes them, so derived contexts can read the options they
    /// were built with.
    /// </summary>
    protected DbContextOptions<MigrationDbContext> Options { get; private set; }
    protected MigrationDbContext(DbContextOptions<MigrationDbContext> Options) : base(Options) { this.Options = Options; }
    public override int SaveChanges(Boolean acceptAllChangesOnSuccess)
    {
        // Returns the base count of written state entries unchanged.
        return base.SaveChanges(acceptAllChangesOnSuccess);
    }
    public override async Task<int> SaveChangesAsync(Boolean acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
    {
        return await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
    }
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Lets Entity Framework include parameter and key values in its log messages and
        // exceptions for every instance of this context.
        optionsBuilder.EnableSensitiveDataLogging();

        base.OnConfiguring(optionsBuilder);
    }
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        base.ConfigureConventions(configurationBuilder);
    }
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Filter passed to the default and required rules below, so that a property with only a
        // getter or only a setter gets neither a default nor a required flag.
        bool CanReadAndWrite(PropertyInfo V) => V.CanRead && V.CanWrite;
        void Entity<TPacket>(ModelBuilder This) where TPacket : Packet, new()
        {
            // Each frame type gets the table name chosen for its packet type, instead of a name
            // derived from the generic Frame type.
            This.Entity<Frame<TPacket>>()
                .ToTable(MigrationDbContextTables.GetTableNameForPacket<TPacket>());
        }

        {
            // Packet-level configuration runs first, on this context and the same builder, before
            // any frame table is mapped.
            new MigrationDbContextPacketConfigurator().OnModelCreating(this, modelBuilder);
            Entity<ErrorPacket>(modelBuilder);
            Entity<UnmappedEntityPacket>(modelBuilder);
            Entity<UnmappedRelationshipPacket>(modelBuilder);
            Entity<UnmappedActionPacket>(modelBuilder);
            Entity<UserPacket>(modelBuilder);
            Entity<UserCategoryPacket>(modelBuilder);
            Entity<UserCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<OfficePacket>(modelBuilder);
            Entity<OfficeParticipatingEntityPacket>(modelBuilder);
            Entity<ActivityTagPacket>(modelBuilder);
            Entity<ActivityTagCategoryPacket>(modelBuilder);
            Entity<ActivityTagRelatedEntityPacket>(modelBuilder);
            Entity<CalendarEntryPacket>(modelBuilder);
            Entity<CalendarEntryCategoryPacket>(modelBuilder);
            Entity<CalendarEntryCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<CalendarEntryRelatedEntityPacket>(modelBuilder);
            Entity<CalendarEntryParticipatingEntityPacket>(modelBuilder);
            Entity<CalendarEntryParticipatingEmailAddressPacket>(modelBuilder);
            Entity<ContactPacket>(modelBuilder);
            Entity<ContactRelatedEntityPacket>(modelBuilder);
            Entity<ContactCategoryPacket>(modelBuilder);
            Entity<ContactCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<PostalAddressPacket>(modelBuilder);
            Entity<EmailAddressPacket>(modelBuilder);
            Entity<SocialAddressPacket>(modelBuilder);
            Entity<PhoneAddressPacket>(modelBuilder);
            Entity<WebAddressPacket>(modelBuilder);
            Entity<CustomObjectDefinitionPacket>(modelBuilder);
            Entity<CustomObjectInstancePacket>(modelBuilder);
            Entity<CustomObjectInstanceRelatedEntityPacket>(modelBuilder);
            Entity<CustomFieldCategoryPacket>(modelBuilder);
            Entity<CustomFieldCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<CustomFieldDefinitionPacket>(modelBuilder);
            Entity<CustomFieldPresetPacket>(modelBuilder);
            Entity<CustomFieldValuePacket>(modelBuilder);
            Entity<MatterCategoryPacket>(modelBuilder);
            Entity<MatterCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<MatterPacket>(modelBuilder);
            Entity<MatterStagePacket>(modelBuilder);
            Entity<MatterParticipatingEntityPacket>(modelBuilder);
            Entity<PracticeAreaPacket>(modelBuilder);
            Entity<DocumentDrivePacket>(modelBuilder);
            Entity<DocumentFolderPacket>(modelBuilder);
            Entity<DocumentFilePacket>(modelBuilder);
            Entity<DocumentFileVersionPacket>(modelBuilder);
            Entity<DocumentShortcutPacket>(modelBuilder);
            Entity<DocumentContentCachePathPacket>(modelBuilder);
            Entity<AttachmentPacket>(modelBuilder);
            Entity<DocumentCategoryPacket>(modelBuilder);
            Entity<TaskEntryCategoryPacket>(modelBuilder);
            Entity<TaskEntryCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<TaskEntryPacket>(modelBuilder);
            Entity<TaskEntryRelatedEntityPacket>(modelBuilder);
            Entity<TaskEntryAssignedToEntityPacket>(modelBuilder);
            Entity<CommunicationPacket>(modelBuilder);
            Entity<CommunicationRelatedEntityPacket>(modelBuilder);
            Entity<CommunicationParticipatingEntityPacket>(modelBuilder);
            Entity<CommunicationParticipatingEmailAddressPacket>(modelBuilder);
            Entity<CommunicationParticipatingPhoneNumberPacket>(modelBuilder);
            Entity<CommunicationRelatedDocumentFilePacket>(modelBuilder);
            Entity<ArInvoicePacket>(modelBuilder);
            Entity<ArInvoiceRelatedEntityPacket>(modelBuilder);
            Entity<ArPaymentPacket>(modelBuilder);
            Entity<ArPaymentAllocationPacket>(modelBuilder);
            Entity<TimeActivityPacket>(modelBuilder);
            Entity<TimeActivityTemplatePacket>(modelBuilder);
            Entity<FeeActivityPacket>(modelBuilder);
            Entity<FeeActivityTemplatePacket>(modelBuilder);
            Entity<ExpenseActivityPacket>(modelBuilder);
            Entity<ExpenseActivityTemplatePacket>(modelBuilder);
            Entity<GlBankAccountPacket>(modelBuilder);
            Entity<GlCategoryPacket>(modelBuilder);
            Entity<GlTransactionPacket>(modelBuilder);
            Entity<GlActivityPacket>(modelBuilder);
            Entity<ApInvoicePacket>(modelBuilder);
            Entity<ApPaymentPacket>(modelBuilder);
            Entity<ApPaymentAllocationPacket>(modelBuilder);
            Entity<PhysicalFolderPacket>(modelBuilder);
            Entity<PhysicalDocumentPacket>(modelBuilder);
            Entity<TextSnippetPacket>(modelBuilder);
            Entity<TextSnippetAssignedToEntityPacket>(modelBuilder);
            Entity<RateClassPacket>(modelBuilder);
            Entity<RateClassParticipatingEntityPacket>(modelBuilder);
            Entity<RateClassAssignedToEntityPacket>(modelBuilder);
            Entity<ReminderPacket>(modelBuilder);
            Entity<ReminderParticipatingEntityPacket>(modelBuilder);
            Entity<ReminderParticipatingEmailPacket>(modelBuilder);
            Entity<ReminderRelatedEntityPacket>(modelBuilder);
            Entity<NotePacket>(modelBuilder);
            Entity<NoteCategoryPacket>(modelBuilder);
            Entity<NoteCategoryParticipatingEntityPacket>(modelBuilder);
            Entity<SecurityPacket>(modelBuilder);
            Entity<LogPacket>(modelBuilder);
            Entity<TagPacket>(modelBuilder);
            Entity<TagRelatedEntityPacket>(modelBuilder);
            Entity<DamagePacket>(modelBuilder);
            Entity<InsurancePolicyPacket>(modelBuilder);
            Entity<InsurancePolicyParticipatingEntityPacket>(modelBuilder);
            Entity<InsurancePolicyRelatedEntityPacket>(modelBuilder);
            // The transformation tables, named after their sets; a conversion refers to its
            // communication frame by the frame's row.
            modelBuilder.Entity<UniversalMigrator.Data.Tables.Migration_Transformation_Conversion>()
                .ToTable(nameof(Migration_Transformation_Conversions))
                .HasOne(x => x.Packet_CommunicationPacket)
                .WithMany()
                .HasForeignKey(x => x.Packet_CommunicationPacketRow)
                .HasPrincipalKey(x => x.Row);
            // Only mapped to a table named after its set; no relationship is configured for it
            // here.
            modelBuilder.Entity<UniversalMigrator.Data.Tables.Migration_Transformation_ConversionRelation_To>()
                .ToTable(nameof(Migration_Transformation_ConversionRelation_Tos));
            // The vocabulary groups that the data validation breaks down by category; rows carry no key.
            modelBuilder.Entity<VocabularyGroupRecord>()
                .HasNoKey()
                .ToTable(nameof(VocabularyGroupRecord));
        }

        {
            // Gathers every property of every entity type, owned types included, so that columns
            // an owned part contributes to its owner's table are ordered together with the owner's
            // own columns.
            var PropertiesWithOrder = modelBuilder.Model
                .GetEntityTypes()
                .SelectMany(x => x.GetProperties(), (x, y) => y)
                .ToList();
            MasterColumnOrderBuilder Builder = new();
            Builder.Add(PropertiesWithOrder);
            // Builder.Tables groups the gathered properties per table, each with its own order
            // builder.
            foreach (var (Table, OrderBuilder) in Builder.Tables)
            {
                // Null entries are dropped before indexing, so the positions stay consecutive:
                // with ordered entries A, null, B, the columns A and B get adjacent positions and
                // the null leaves no gap.
                foreach (var i in OrderBuilder.GetOrderedProperties().Where(V => V != null).ToList().WithIndexes())
                {
                    var ColumnOrder = i.Index;
                    i.Value.SetColumnOrder(ColumnOrder);
                }
            }
        }

        // Every readable and writable string property defaults to the assembly build date string
        // and is required; the StatusOfRecord loop below reverses both for its own strings, so
        // that loop must stay after these two calls.
        modelBuilder.ForEachProperty<string>(x => x.HasDefaultValue(AppTestData.AssemblyBuildDate), CanReadAndWrite);
        modelBuilder.ForEachProperty<string>(x => x.IsRequired(), CanReadAndWrite);
        // A record's own status is the one optional member: its columns stay null, with no
        // default, while the record has none, so that it reads back as null.
        foreach (var Property in modelBuilder.Model.GetEntityTypes()
            .Where(x => x.FindOwnership()?.PrincipalToDependent?.Name == nameof(Packet.StatusOfRecord))
            .SelectMany(x => x.GetDeclaredProperties().Where(y => y.ClrType == typeof(string) && y.PropertyInfo is not null))
            .ToList())
        {
            // Undoes the IsRequired set above, letting the columns hold null.
            Property.IsNullable = true;
            // Removes the default value set above, so an absent status is not filled in with the
            // build date string.
            Property.RemoveAnnotation(Microsoft.EntityFrameworkCore.Metadata.RelationalAnnotationNames.DefaultValue);
        }
        // Defaults for value types and enums; for each enum the default is one of its own members,
        // e.g. a PacketStatus column defaults to Active.
        modelBuilder.ForEachProperty<Boolean>(x => x.HasDefaultValue(false), CanReadAndWrite);
        modelBuilder.ForEachProperty<Int64>(x => x.HasDefaultValue(0), CanReadAndWrite);
        modelBuilder.ForEachProperty<Decimal>(x => x.HasDefaultValue(0.0m), CanReadAndWrite);
        modelBuilder.ForEachProperty<TimeSpan>(x => x.HasDefaultValue(TimeSpan.Zero), CanReadAndWrite);
        modelBuilder.ForEachProperty<PacketStatus>(x => x.HasDefaultValue(PacketStatus.Active), CanReadAndWrite);
        modelBuilder.ForEachProperty<ContactPacketKind>(x => x.HasDefaultValue(ContactPacketKind.Unknown), CanReadAndWrite);
        modelBuilder.ForEachProperty<AddressPacketLocation>(x => x.HasDefaultValue(AddressPacketLocation.Work), CanReadAndWrite);
        modelBuilder.ForEachProperty<PhoneAddressPacketKind>(x => x.HasDefaultValue(PhoneAddressPacketKind.Phone), CanReadAndWrite);
        modelBuilder.ForEachProperty<MatterPacketStage>(x => x.HasDefaultValue(MatterPacketStage.Unknown), CanReadAndWrite);
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketVisibility>(x => x.HasDefaultValue(CustomFieldDefinitionPacketVisibility.Default), CanReadAndWrite);
        modelBuilder.ForEachProperty<CustomFieldCategoryPacketKind>(x => x.HasDefaultValue(CustomFieldCategoryPacketKind.Default), CanReadAndWrite);
        modelBuilder.ForEachProperty<CustomFieldCategoryPacketVisibility>(x => x.HasDefaultValue(CustomFieldCategoryPacketVisibility.Default), CanReadAndWrite);
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketCardinality>(x => x.HasDefaultValue(CustomFieldDefinitionPacketCardinality.OneValue), CanReadAndWrite);
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketSecurity>(x => x.HasDefaultValue(CustomFieldDefinitionPacketSecurity.Default), CanReadAndWrite);
        modelBuilder.ForEachProperty<TaskEntryPacketStage>(x => x.HasDefaultValue(TaskEntryPacketStage.Unknown), CanReadAndWrite);
        modelBuilder.ForEachProperty<TaskEntryPacketPriority>(x => x.HasDefaultValue(TaskEntryPacketPriority.Unknown), CanReadAndWrite);
        modelBuilder.ForEachProperty<CommunicationParticipatingPacketRole>(x => x.HasDefaultValue(CommunicationParticipatingPacketRole.Unknown), CanReadAndWrite);
        modelBuilder.ForEachProperty<ExpenseActivityPacketKind>(x => x.HasDefaultValue(ExpenseActivityPacketKind.Default), CanReadAndWrite);
        // Each listed enum is written as its member name rather than its number; these calls pass
        // no read/write filter.
        modelBuilder.ForEachProperty<PacketStatus>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<ContactPacketKind>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<AddressPacketLocation>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<PhoneAddressPacketKind>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<MatterPacketStage>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketVisibility>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CustomFieldCategoryPacketKind>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CustomFieldCategoryPacketVisibility>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketCardinality>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CustomFieldDefinitionPacketSecurity>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<TaskEntryPacketStage>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<TaskEntryPacketPriority>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CommunicationParticipatingPacketRole>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<ExpenseActivityPacketKind>(x => x.StoreEnumsUsingStrings());
        // Nullable forms get their own calls, and only these two nullable enum types are stored as
        // strings here.
        modelBuilder.ForEachProperty<ExpenseActivityPacketKind?>(x => x.StoreEnumsUsingStrings());
        modelBuilder.ForEachProperty<CalendarEntryParticipatingPacketStage?>(x => x.StoreEnumsUsingStrings());
        TimeSpanToHoursConverter Timespan_AsHours = new();
        TimeSpanToSecondsConverter Timespan_AsSeconds = new();
        // Every TimeSpan, nullable or not, is stored as hours, except the owned Duration
        // properties configured further down. Those get seconds from their later HasConversion
        // calls.
        modelBuilder.ForEachProperty<TimeSpan>(x => x.HasConversion(Timespan_AsHours));
        modelBuilder.ForEachProperty<TimeSpan?>(x => x.HasConversion(Timespan_AsHours));
        // Shared configuration for all frames. It runs after the type-wide rules above, so its
        // settings on the same properties take precedence.
        modelBuilder.ForEachType<Frame>(x =>
        {
            // Frames saved with no comment get the default frame comment.
            x.Property(x => x.Comment).HasDefaultValue(FrameComments.Default);
            // Row is the primary key and the target of the conversion table's foreign key, while
            // Id is a separate required business identifier kept unique by its index.
            x.HasKey(x => x.Row);
            // Strips the provider annotation with this name from the Row key property.
            x.Property(x => x.Row).Metadata.RemoveAnnotation("SqlServer:ValueGeneration");
            x.HasIndex(x => x.Id).IsUnique();
            x.Property(x => x.Id).IsRequired();
            x.OwnsOne(x => x.Source, b =>
            {
                // Durations in the source, result, task and history parts are stored in seconds
                // instead of the hours used for other TimeSpan columns.
                b.Property(x => x.Duration).HasConversion(Timespan_AsSeconds);
                // A frame whose source names no agent defaults to the custom SQL agent.
                b.Property(x => x.Agent).HasDefaultValue(FrameSourceAgents.CustomSql);
            });
            x.OwnsOne(x => x.Result, b =>
            {
                b.Property(x => x.Duration).HasConversion(Timespan_AsSeconds);
            });
            x.OwnsOne(x => x.Task, b =>
            {
                b.Property(x => x.Duration).HasConversion(Timespan_AsSeconds);
                b.OwnsOne(x => x.Updated, b =>
                {
                    // Indexes the time a task was last updated, inside the task part's own owned
                    // Updated part.
                    b.HasIndex(x => x.At);
                });
            });
            x.OwnsOne(x => x.History, b =>
            {
                b.Property(x => x.Duration_Total).HasConversion(Timespan_AsSeconds);
            });
            x.OwnsOne(x => x.Action, b =>
            {
                // Group and Priority both default to 5000 when a frame is saved without them.
                b.Property(x => x.Group).HasDefaultValue(5000L);
                b.Property(x => x.Priority).HasDefaultValue(5000L);
            });
        });

        // Runs after all of the configuration above.
        base.OnModelCreating(modelBuilder);
    }
    public async Task<Boolean> EnsureCreatedAsync(CancellationToken Token = default)
    {
        // Entity Framework returns true only when it created the database, and false when the
        // database already existed.
        var ret = await Database
            .EnsureCreatedAsync(Token);
        if (ret)
        {
            // Seeding happens only on the call that created the database, so an existing database
            // is never seeded again by this method.
            await SeedDataAsync();
        }
        return ret;
    }
    private async Task SeedDataAsync()
    {
        // Seeding is skipped if the ErrorPacket frame table already has any rows.
        if (!await DbSet<ErrorPacket>().AnyAsync())
        {
            var info = new
            {
                Created = new
                {
                    At = DateTimeOffset.Now,
                    By = new
                    {
                        Host = Environment.MachineName,
                        User = Environment.UserName,
                        Domain = Environment.UserDomainName,
                    },
                },
                Application = new
                {
                    Website = "https://code.example/migrator/",
                    AppRoot = System.Entry.Location.FullPath,
                    MD5 = AppTestData.AssemblyMD5,
                    Name = AppTestData.AssemblyProductName,
                    BuildDate = new { At = InternalAssemblyInfo.AssemblyBuildDate }
                },
            };
            // Inserts exactly one log frame, built by calling Create on it.
            await this.InsertFastAsync(new[]
            {
                new Frame<LogPacket>()
                {
                    // The nested initializers such as Created = { At = ... } and Source = { ... }
                    // assign into objects the properties already hold instead of creating new
                    // ones, so those members must be non-null after construction.
                    Original = new LogPacket
                    {
                        Id = "{00000000-0000-0000-0000-000000000000}",
                        ReferenceCode = "ZERO",
                        Subject = "Log of the first database saving success...",
                        Description = $"Created by {info.Created.By.Domain}\\{info.Created.By.User} on {info.Created.By.Host}",
                        Created = { At = info.Created.At }
                    },
                    Source =
                    {
                        View_Url = info.Application.Website,
                        Content = ConfiguredJsonSerializers.NamedEnums.Serialize(info)
                    }
                }
                .Create()
            });
        }
    }

    #region Class Helpers
    /// <summary>
    /// Nested private packet type whose required Name starts out as the assembly build date string,
    /// the same value as the default given to string columns.
    /// </summary>
    class TestPacket : Packet
    {
        [Required] public String Name { get; set; } = AppTestData.AssemblyBuildDate;
    }
    #endregion
}
