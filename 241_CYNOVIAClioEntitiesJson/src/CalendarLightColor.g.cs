using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarLightColor
{
  Unknown = 0,
  [JsonStringEnumMemberName("#F95957")]
  Orange_SunsetOrange = 0xF95957,
  [JsonStringEnumMemberName("#5DA5C7")]
  Blue_Shakespeare = 0x5DA5C7,
  [JsonStringEnumMemberName("#DE649D")]
  Pink_Hopbush = 0xDE649D,
  [JsonStringEnumMemberName("#FF6B02")]
  Orange_BlazeOrange = 0xFF6B02,
  [JsonStringEnumMemberName("#56C4FC")]
  Blue_PictonBlue = 0x56C4FC,
  [JsonStringEnumMemberName("#00B177")]
  Green_Jade = 0x00B177,
  [JsonStringEnumMemberName("#50D19B")]
  Green_Shamrock = 0x50D19B,
  [JsonStringEnumMemberName("#F14A8C")]
  Pink_VioletRed = 0xF14A8C,
  [JsonStringEnumMemberName("#A3A2A2")]
  Gray_StarDust = 0xA3A2A2,
  [JsonStringEnumMemberName("#84AB3B")]
  Green_Sushi = 0x84AB3B,
  [JsonStringEnumMemberName("#B091EE")]
  Purple_Lavender = 0xB091EE,
  [JsonStringEnumMemberName("#BD9E69")]
  Brown_Teak = 0xBD9E69,
  [JsonStringEnumMemberName("#F2A000")]
  Orange_YellowSea = 0xF2A000,
  [JsonStringEnumMemberName("#00A5CA")]
  Blue_PacificBlue = 0x00A5CA,
  [JsonStringEnumMemberName("#CB5A3D")]
  Red_RedDamask = 0xCB5A3D,
  [JsonStringEnumMemberName("#959CD0")]
  Blue_BlueBell = 0x959CD0,
  [JsonStringEnumMemberName("#B0B0B0")]
  Gray_SilverChalice = 0xB0B0B0,
  [JsonStringEnumMemberName("#7BA6CD")]
  Blue_PoloBlue = 0x7BA6CD,
  [JsonStringEnumMemberName("#209412")]
  Green_Green = 0x209412,
  [JsonStringEnumMemberName("#FF7715")]
  Orange_Pumpkin = 0xFF7715,
}
