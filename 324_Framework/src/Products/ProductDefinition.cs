/*
 * Holds a product's identity, support and purchase links, and build settings as an immutable
 * record. Every property is init-only and defaults to an empty string, Guid.Empty,
 * DateTimeOffset.MinValue or a new Version, so an instance built with no values is fully populated
 * and never null except for Icon. Two shared static instances are provided: Empty, which keeps
 * every default, and Default, which fills in the running assembly's build date and version.
 * ToString and PrintMembers write a readable one-line dump of every field, and
 * GetDebuggerDisplayBuilder gives a shorter summary for the debugger.
 */
using System.Drawing;
using System.Text;

namespace Framework.Products;

public record ProductDefinition
    : DisplayRecord
{
    #region Product

    public string ShortName { get; init; } = "";
    public string LongName { get; init; } = "";
    public string CompanyName { get; init; } = "";
    public Guid Guid { get; init; } = Guid.Empty;
    /// <summary>
    /// The only member that may be null; PrintMembers then writes nothing after "Icon = ".
    /// </summary>
    public Icon? Icon { get; init; }
    public string Tagline { get; init; } = "";
    /// <summary>
    /// Defaults to new Version(), which prints as 0.0.
    /// </summary>
    public Version Version { get; init; } = new();
    public string LogoResource { get; init; } = "";

    #endregion

    #region URLs

    public string UpdateUrl { get; init; } = "";
    public string LicenseUrl { get; init; } = "";
    public string LicensePurchaseUrl { get; init; } = "";
    public string LicenseActivateUrl { get; init; } = "";
    public string ContactUrl { get; init; } = "";
    public string FeatureRequestUrl { get; init; } = "";
    public string KnowledgebaseUrl { get; init; } = "";
    public string ReleaseNotesUrl { get; init; } = "";
    /// <summary>
    /// MinValue here, as in BuildDate, means no date was given.
    /// </summary>
    public DateTimeOffset ReleaseNotesUpdated { get; init; } = DateTimeOffset.MinValue;
    public string EmailSupportUrl { get; init; } = "";
    public string ScheduleSupportMeetingUrl { get; init; } = "";
    public string ScheduleDemoMeetingUrl { get; init; } = "";
    public string ScheduleTrainingMeetingUrl { get; init; } = "";
    public string ScreenShareUrl { get; init; } = "";

    #endregion

    #region Configuration

    public DateTimeOffset BuildDate { get; init; } = DateTimeOffset.MinValue;
    /// <summary>
    /// Starts from the Default member of ConcurrentInstances, which this record does not define.
    /// </summary>
    public ConcurrentInstances ConcurrentInstances { get; init; } = ConcurrentInstances.Default;
    /// <summary>
    /// When blank, TelemetryClientFactory turns telemetry off rather than sending it anywhere.
    /// </summary>
    public string TelemetryConnectionString { get; init; } = "";

    #endregion

    /// <summary>
    /// Every property of Empty keeps its default value, so it can act as a blank product.
    /// </summary>
    public static ProductDefinition Empty { get; private set; } = new();
    /// <summary>
    /// Unlike Empty, Default carries the build date and version of the running assembly. Because
    /// the record is immutable, a variant is made with a with expression rather than by changing
    /// this shared instance.
    /// </summary>
    public static ProductDefinition Default { get; private set; } = new()
        {
            BuildDate = InternalAssemblyInfo.AssemblyBuildDate,
            Version = InternalAssemblyInfo.AssemblyVersion
        };

    #region Overriddens

    /// <summary>
    /// Puts the short name in the data slot, the version in the status slot and the build date in
    /// the postfix, after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(this.ShortName)
            .Status
                .Add(this.Version)
            .Postfix
                .Add(this.BuildDate);
    }

    /// <summary>
    /// Produces text such as "ProductDefinition { ShortName = App, LongName = , ... }": the type
    /// name, the members from PrintMembers, a space, then a closing brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ProductDefinition));
        builder.Append(" { ");
        // PrintMembers below always returns true, so the space before the closing brace is always
        // written.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the base record's members first and adds a comma only if the base wrote any, so the
    /// list never begins with a stray separator. Each member then follows as "Name = value", in
    /// declaration order, with ", " between them.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(this.ShortName));
        builder.Append(" = ");
        builder.Append(this.ShortName);

        builder.Append(", ");
        builder.Append(nameof(this.LongName));
        builder.Append(" = ");
        builder.Append(this.LongName);

        builder.Append(", ");
        builder.Append(nameof(this.CompanyName));
        builder.Append(" = ");
        builder.Append(this.CompanyName);

        builder.Append(", ");
        builder.Append(nameof(this.Guid));
        builder.Append(" = ");
        // The Guid is written in its standard hyphenated form; Guid.Empty prints as all zeros.
        builder.Append(this.Guid.ToString());

        builder.Append(", ");
        builder.Append(nameof(this.Icon));
        builder.Append(" = ");
        builder.Append(this.Icon);

        builder.Append(", ");
        builder.Append(nameof(this.Tagline));
        builder.Append(" = ");
        builder.Append(this.Tagline);

        builder.Append(", ");
        builder.Append(nameof(this.Version));
        builder.Append(" = ");
        builder.Append(this.Version);

        builder.Append(", ");
        builder.Append(nameof(this.LogoResource));
        builder.Append(" = ");
        builder.Append(this.LogoResource);

        builder.Append(", ");
        builder.Append(nameof(this.UpdateUrl));
        builder.Append(" = ");
        builder.Append(this.UpdateUrl);

        builder.Append(", ");
        builder.Append(nameof(this.LicenseUrl));
        builder.Append(" = ");
        builder.Append(this.LicenseUrl);

        builder.Append(", ");
        builder.Append(nameof(this.LicensePurchaseUrl));
        builder.Append(" = ");
        builder.Append(this.LicensePurchaseUrl);

        builder.Append(", ");
        builder.Append(nameof(this.LicenseActivateUrl));
        builder.Append(" = ");
        builder.Append(this.LicenseActivateUrl);

        builder.Append(", ");
        builder.Append(nameof(this.ContactUrl));
        builder.Append(" = ");
        builder.Append(this.ContactUrl);

        builder.Append(", ");
        builder.Append(nameof(this.FeatureRequestUrl));
        builder.Append(" = ");
        builder.Append(this.FeatureRequestUrl);

        builder.Append(", ");
        builder.Append(nameof(this.KnowledgebaseUrl));
        builder.Append(" = ");
        builder.Append(this.KnowledgebaseUrl);

        builder.Append(", ");
        builder.Append(nameof(this.ReleaseNotesUrl));
        builder.Append(" = ");
        builder.Append(this.ReleaseNotesUrl);

        builder.Append(", ");
        builder.Append(nameof(this.ReleaseNotesUpdated));
        builder.Append(" = ");
        // DateTimeOffset.ToString() uses the current culture, so the dates here and in BuildDate
        // can read differently from one machine to another.
        builder.Append(this.ReleaseNotesUpdated.ToString());
        
        builder.Append(", ");
        builder.Append(nameof(this.EmailSupportUrl));
        builder.Append(" = ");
        builder.Append(this.EmailSupportUrl);
        
        builder.Append(", ");
        builder.Append(nameof(this.ScheduleSupportMeetingUrl));
        builder.Append(" = ");
        builder.Append(this.ScheduleSupportMeetingUrl);
        
        builder.Append(", ");
        builder.Append(nameof(this.ScheduleDemoMeetingUrl));
        builder.Append(" = ");
        builder.Append(this.ScheduleDemoMeetingUrl);
        
        builder.Append(", ");
        builder.Append(nameof(this.ScheduleTrainingMeetingUrl));
        builder.Append(" = ");
        builder.Append(this.ScheduleTrainingMeetingUrl);
        
        builder.Append(", ");
        builder.Append(nameof(this.ScreenShareUrl));
        builder.Append(" = ");
        builder.Append(this.ScreenShareUrl);
        
        builder.Append(", ");
        builder.Append(nameof(this.BuildDate));
        builder.Append(" = ");
        builder.Append(this.BuildDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(this.ConcurrentInstances));
        builder.Append(" = ");
        // Written through its own ToString, so the text depends on how ConcurrentInstances formats
        // itself.
        builder.Append(this.ConcurrentInstances.ToString());
        
        builder.Append(", ");
        builder.Append(nameof(this.TelemetryConnectionString));
        builder.Append(" = ");
        // The connection string is written out in full, just like the other members.
        builder.Append(this.TelemetryConnectionString);
        
        // Returns true because at least one member has always been written by this point.
        return true;
    }

    #endregion
}
