using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CalendarJsonColor
{
  Unknown = 0,
  [JsonStringEnumMemberName("#616161")]
  Gray_StormDust = 0x616161,
  [JsonStringEnumMemberName("#367B9C")]
  Blue_Astral = 0x367B9C,
  [JsonStringEnumMemberName("#FFA5A4")]
  Pink_SweetPink = 0xFFA5A4,
  [JsonStringEnumMemberName("#83D17F")]
  Green_Feijoa = 0x83D17F,
  [JsonStringEnumMemberName("#FFAC7B")]
  Orange_HitPink = 0xFFAC7B,
  [JsonStringEnumMemberName("#8E3F64")]
  Maroon_CannonPink = 0x8E3F64,
  [JsonStringEnumMemberName("#C75300")]
  Orange_BurntOrange = 0xC75300,
  [JsonStringEnumMemberName("#009CEC")]
  Blue_HavelockBlue = 0x009CEC,
  [JsonStringEnumMemberName("#62D6B1")]
  Green_MediumAquamarine = 0x62D6B1,
  [JsonStringEnumMemberName("#9EEDCB")]
  Green_MagicMint = 0x9EEDCB,
  [JsonStringEnumMemberName("#F9A2C4")]
  Pink_CarnationPink = 0xF9A2C4,
  [JsonStringEnumMemberName("#BBDA81")]
  Green_YellowGreen = 0xBBDA81,
  [JsonStringEnumMemberName("#DFD3F8")]
  Purple_MoonRaker = 0xDFD3F8,
  [JsonStringEnumMemberName("#D6C4A5")]
  Brown_Akaroa = 0xD6C4A5,
  [JsonStringEnumMemberName("#FFD478")]
  Yellow_Goldenrod = 0xFFD478,
  [JsonStringEnumMemberName("#6AC9DE")]
  Blue_Viking = 0x6AC9DE,
  [JsonStringEnumMemberName("#EABBB0")]
  Pink_RoseFox = 0xEABBB0,
  [JsonStringEnumMemberName("#BFC2E1")]
  Gray_LavenderGray = 0xBFC2E1,
  [JsonStringEnumMemberName("#DADADA")]
  Gray_Alto = 0xDADADA,
  [JsonStringEnumMemberName("#CDE2F5")]
  Blue_LinkWater = 0xCDE2F5,
}
