/*
 * Serves as the base of the request content records. Derived records override the protected
 * GetNextContent to shape the ExpandoObject they produce. The explicit ICustomContent member
 * forwards to that method, so callers going through the interface reach the override. The class
 * also supplies shared converters: offset to UTC time, enum to name, and boolean to text.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record RequestJson
  : DisplayRecord,
    ICustomContent<ExpandoObject?>
{
  #region Methods

  protected virtual ExpandoObject? GetNextContent()
  {
    return
      new ExpandoObject();
  }

  /// <summary>
  /// The interface method returns object?, so this explicit member bridges to the typed virtual
  /// method.
  /// </summary>
  object? ICustomContent<ExpandoObject?>.GetNextContent()
  {
    return
      GetNextContent();
  }

  /// <summary>
  /// A present value yields its UtcDateTime, so 10:00 at +02:00 gives 08:00 with Kind Utc. Null
  /// gives null.
  /// </summary>
  protected static DateTime? UtcDateTimeConverter(DateTimeOffset? Input)
  {
    return
      Input switch
      {
        DateTimeOffset Input2 =>
          Input2.UtcDateTime,
        _ =>
          default(DateTime?)
      };
  }

  /// <summary>
  /// Writes an enum value as its name and reads it back from the name: as the converter that a
  /// request passes with a field, and as the JSON converter of an optional enum field.
  /// </summary>
  public sealed class EnumConverter<T> : JsonConverter<Optional<T>>
    where T : struct, Enum
  {
    public static string Convert(T Input)
    {
      return $"{Input}";
    }

    /// <summary>
    /// Parsing ignores case and throws when the text matches no member.
    /// </summary>
    public static T ConvertBack(string Input)
    {
      return Enum.Parse<T>(Input, true);
    }

    public override Optional<T> Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
    {
      return ConvertBack(Reader.GetString()!);
    }

    /// <summary>
    /// Writes an absent Optional as JSON null and a present one as its text.
    /// </summary>
    public override void Write(Utf8JsonWriter Writer, Optional<T> Value, JsonSerializerOptions Options)
    {
      if (Value.IsPresent)
      {
        Writer.WriteStringValue(Convert(Value.Value));
      }
      else
      {
        Writer.WriteNullValue();
      }
    }
  }

  /// <summary>
  /// Maps false to External and true to Internal.
  /// </summary>
  protected static string YesNoBooleanConverter(bool Input)
  {
    return Input switch
    {
      false =>
        "External",
      true =>
        "Internal"
    };
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(RequestJson));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
    {
      Builder.Append(' ');
    }

    Builder.Append('}');
    return Builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder Builder)
  {
    return
      base.PrintMembers(Builder);
  }

  #endregion
}
