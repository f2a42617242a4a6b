/*
 * Holds one task report row as it is deserialized from JSON. The JSON key task_id maps to Id, and
 * the four date fields are read through a Unix-seconds converter. ToString and PrintMembers print
 * every field in a fixed order, starting with whatever the base record prints.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record TaskEntryJson : global::System.Text.Json.JsonRecord,IHasId<long>
{
    /// <summary>
    /// The property name in JSON differs from the C# name, so the attribute maps it explicitly.
    /// </summary>
    [JsonPropertyName("task_id")]
    public long Id{ get; init; }

    public string? Task_Name{ get; init; }

    public long? Task_SubCategoryId{ get; init; }

    /// <summary>
    /// The converter replaces System.Text.Json's default ISO 8601 handling of DateTimeOffset, and
    /// the same applies to each date below.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Assignment_Date{ get; init; }

    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Due_Date{ get; init; }
    public string? Status{ get; init; }
    public string? Priority{ get; init; }
    public decimal? Percentage_Complete{ get; init; }
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Created_Date{ get; init; }
    public long? Created_By{ get; init; }
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Modified_Date{ get; init; }
    public long? Modified_By{ get; init; }
    public long? DocumentId{ get; init; }
    public string? Document_Name{ get; init; }
    public string? Notes{ get; init; }
    public MatterRefJson? Matter{ get; init; }
    public UserRefJson? Assigned_By{ get; init; }
    public ImmutableArray<UserRefJson>? Assigned_To{ get; init; }
    
    /// <summary>
    /// The debugger view shows only the Id and Task_Name, which are enough to tell rows apart while
    /// debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)=>
	    base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Task_Name);

    /// <summary>
    /// The text is wrapped in braces as "{ TaskEntryJson ... }". PrintMembers here always returns
    /// true, so the space before the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
	    var outer =( new StringBuilder()
	    															.Append($@"{{ {nameof(TaskEntryJson)}"));
	    	if (PrintMembers(outer.Append($@" "))) { outer.Append(' '); }
	    	outer.Append('}');
	    	return outer.ToString();

    }
    protected override bool PrintMembers(StringBuilder builder)
    {
	    // A comma is written only when the base record reports that it printed something, so
	    // fields from the two levels stay separated.
	    if (base.PrintMembers(builder)) { builder.Append(", "); }
	    // A nullable value type with no value turns into an empty string, and a null string
	    // appends nothing. A missing field therefore shows only its label.
	    builder
	    .Append($@" Id = ")  
	    .Append(Id.ToString())
	    .Append($@" Task_Name = ")  
	    .Append(Task_Name)
	    .Append($@" Task_SubCategoryId = ")  
	    .Append(Task_SubCategoryId.ToString())
	    .Append($@" Assignment_Date = ")  
	    .Append(Assignment_Date.ToString())
	    .Append($@" Due_Date = ")  
	    .Append(Due_Date.ToString())
	    .Append($@" Status = ")  
	    .Append(Status)
	    .Append($@" Priority = ")  
	    .Append(Priority)
	    .Append($@" Percentage_Complete = ")  
	    .Append(Percentage_Complete.ToString())
	    .Append($@" Created_Date = ")  
	    .Append(Created_Date.ToString())
	    .Append($@" Created_By = ")  
	    .Append(Created_By.ToString())
	    .Append($@" Modified_Date = ")  
	    .Append(Modified_Date.ToString())
	    .Append($@" Modified_By = ")  
	    .Append(Modified_By.ToString())
	    .Append($@" DocumentId = ")  
	    .Append(DocumentId.ToString())
	    .Append($@" Document_Name = ")  
	    .Append(Document_Name)
	    .Append($@" Notes = ")  
	    .Append(Notes)
	    .Append($@" Matter = ")  
	    .Append(Matter)
	    .Append($@" Assigned_By = ")  
	    .Append(Assigned_By)
	    .Append($@" Assigned_To = ")  
	    .Append(Assigned_To.ToString());
	    return true;
    }
}
