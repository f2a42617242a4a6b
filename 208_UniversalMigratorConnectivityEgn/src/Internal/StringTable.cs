/*
 * Holds 165 text values as one transformed byte array and hands each one out through a numbered
 * accessor that turns its byte span into a string on first use. The static constructor builds the
 * array and reverses a per-position XOR in place before any member can run, so every later read
 * sees plain UTF-8 bytes. Each accessor checks its own slot in Cache and, on a miss, calls Decode
 * with a fixed offset and length. Decode stores the result, so later calls return the same string
 * object. The spans are laid end to end: each offset equals the previous offset plus its length,
 * and the last span ends on the final byte.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Connectivity.Egnyte.Internal
{
	/// <summary>
	/// The class has only static members and no instance fields, so the layout setting has no
	/// instance fields to arrange. The string work below goes through Encoding.UTF8, not through
	/// interop marshalling.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// The runtime runs a static constructor at most once, before the first access to any
		/// static member. That guarantees the XOR pass below finishes before Decode reads
		/// EncodedBytes. Because XOR undoes itself, a second pass would bring back the stored
		/// bytes, so the one-run guarantee matters.
		/// </summary>
		static StringTable()
		{
			// There is one slot per accessor, String0 through String164, and each accessor uses
			// its own number as the slot index. Array elements start as null, which is how an
			// accessor tells a value that has not been decoded yet from a cached one.
			Cache = new string[165];
			// The array holds 2244 bytes. The highest span, String164 at offset 2231 with length
			// 13, ends exactly at index 2244, so every offset and length pair the accessors pass
			// stays inside the array.
			EncodedBytes = new byte[]
			{
				155,
				154,
				135,
				155,
				158,
				128,
				158,
				157,
				144,
				149,
				128,
				144,
				144,
				157,
				149,
				149,
				128,
				139,
				143,
				153,
				147,
				143,
				138,
				135,
				130,
				131,
				130,
				135,
				152,
				134,
				133,
				155,
				184,
				187,
				166,
				184,
				184,
				190,
				188,
				204,
				242,
				234,
				195,
				237,
				239,
				226,
				234,
				241,
				206,
				244,
				243,
				252,
				240,
				191,
				231,
				189,
				216,
				192,
				213,
				194,
				197,
				222,
				219,
				219,
				163,
				175,
				176,
				196,
				171,
				136,
				130,
				148,
				150,
				134,
				205,
				185,
				149,
				149,
				130,
				177,
				149,
				144,
				157,
				151,
				196,
				223,
				148,
				137,
				134,
				131,
				131,
				203,
				217,
				216,
				219,
				135,
				175,
				184,
				188,
				230,
				190,
				186,
				174,
				161,
				171,
				160,
				239,
				240,
				232,
				247,
				235,
				181,
				168,
				180,
				168,
				188,
				172,
				171,
				181,
				184,
				161,
				252,
				190,
				176,
				187,
				178,
				167,
				165,
				75,
				72,
				77,
				6,
				92,
				74,
				95,
				89,
				13,
				83,
				85,
				67,
				74,
				78,
				71,
				10,
				11,
				21,
				8,
				22,
				93,
				80,
				81,
				80,
				87,
				93,
				68,
				66,
				25,
				24,
				70,
				80,
				121,
				127,
				39,
				121,
				123,
				109,
				96,
				100,
				97,
				44,
				49,
				47,
				54,
				40,
				98,
				118,
				115,
				52,
				55,
				111,
				123,
				109,
				111,
				116,
				125,
				125,
				63,
				62,
				100,
				114,
				103,
				97,
				69,
				27,
				29,
				11,
				2,
				6,
				15,
				66,
				83,
				77,
				80,
				78,
				1,
				21,
				11,
				16,
				10,
				8,
				87,
				11,
				27,
				12,
				8,
				82,
				2,
				6,
				18,
				29,
				31,
				20,
				91,
				3,
				120,
				100,
				56,
				59,
				33,
				37,
				41,
				46,
				54,
				48,
				111,
				51,
				35,
				52,
				48,
				106,
				42,
				46,
				58,
				53,
				55,
				60,
				115,
				108,
				124,
				99,
				127,
				36,
				37,
				50,
				38,
				38,
				233,
				196,
				221,
				199,
				218,
				236,
				195,
				216,
				204,
				215,
				234,
				210,
				201,
				201,
				136,
				133,
				249,
				212,
				205,
				215,
				202,
				159,
				129,
				157,
				244,
				220,
				194,
				220,
				243,
				197,
				198,
				218,
				248,
				248,
				205,
				251,
				252,
				224,
				254,
				199,
				241,
				236,
				238,
				199,
				233,
				245,
				233,
				192,
				232,
				233,
				247,
				235,
				237,
				191,
				161,
				189,
				212,
				252,
				226,
				252,
				211,
				229,
				230,
				250,
				152,
				161,
				155,
				134,
				128,
				172,
				131,
				137,
				135,
				195,
				221,
				193,
				202,
				199,
				169,
				150,
				157,
				219,
				197,
				217,
				172,
				154,
				143,
				136,
				158,
				135,
				186,
				130,
				153,
				153,
				183,
				128,
				185,
				191,
				167,
				164,
				136,
				166,
				169,
				161,
				166,
				132,
				178,
				174,
				179,
				183,
				142,
				182,
				181,
				181,
				150,
				184,
				179,
				186,
				252,
				224,
				242,
				255,
				240,
				149,
				191,
				164,
				164,
				185,
				75,
				82,
				102,
				72,
				67,
				74,
				12,
				16,
				2,
				15,
				0,
				100,
				66,
				78,
				80,
				68,
				88,
				87,
				93,
				25,
				3,
				31,
				16,
				29,
				123,
				93,
				88,
				84,
				68,
				94,
				64,
				84,
				104,
				103,
				109,
				41,
				51,
				47,
				32,
				45,
				82,
				113,
				105,
				110,
				116,
				110,
				112,
				124,
				58,
				38,
				56,
				53,
				62,
				76,
				127,
				117,
				119,
				126,
				113,
				66,
				111,
				100,
				96,
				112,
				7,
				44,
				13,
				7,
				11,
				29,
				13,
				25,
				7,
				7,
				64,
				92,
				70,
				75,
				68,
				54,
				25,
				20,
				8,
				28,
				94,
				66,
				92,
				81,
				82,
				56,
				21,
				8,
				5,
				87,
				73,
				85,
				9,
				62,
				59,
				61,
				33,
				34,
				10,
				36,
				39,
				47,
				36,
				5,
				35,
				33,
				45,
				43,
				51,
				47,
				49,
				54,
				48,
				21,
				47,
				50,
				60,
				7,
				41,
				33,
				51,
				119,
				105,
				117,
				134,
				139,
				224,
				204,
				194,
				223,
				248,
				200,
				218,
				215,
				128,
				156,
				134,
				139,
				132,
				225,
				219,
				207,
				217,
				153,
				131,
				159,
				146,
				254,
				199,
				192,
				196,
				222,
				219,
				241,
				221,
				208,
				230,
				239,
				222,
				232,
				226,
				250,
				233,
				199,
				241,
				236,
				238,
				209,
				231,
				245,
				225,
				235,
				238,
				210,
				252,
				185,
				163,
				191,
				176,
				189,
				194,
				242,
				226,
				244,
				248,
				227,
				192,
				236,
				154,
				142,
				200,
				212,
				206,
				195,
				204,
				166,
				135,
				154,
				192,
				220,
				198,
				203,
				196,
				171,
				155,
				150,
				157,
				138,
				142,
				158,
				159,
				152,
				210,
				206,
				208,
				221,
				214,
				161,
				149,
				153,
				191,
				174,
				232,
				244,
				238,
				139,
				163,
				174,
				183,
				174,
				165,
				175,
				178,
				132,
				171,
				168,
				183,
				190,
				182,
				173,
				148,
				172,
				179,
				179,
				254,
				243,
				145,
				164,
				162,
				191,
				187,
				167,
				10,
				22,
				8,
				5,
				14,
				123,
				69,
				64,
				71,
				80,
				84,
				64,
				75,
				87,
				4,
				24,
				26,
				23,
				24,
				116,
				91,
				76,
				79,
				92,
				85,
				86,
				16,
				12,
				22,
				27,
				20,
				120,
				111,
				101,
				124,
				96,
				97,
				97,
				105,
				105,
				34,
				62,
				32,
				82,
				111,
				125,
				97,
				65,
				117,
				120,
				109,
				116,
				123,
				113,
				104,
				94,
				125,
				125,
				100,
				116,
				120,
				99,
				94,
				102,
				5,
				5,
				68,
				73,
				62,
				14,
				24,
				5,
				66,
				94,
				64,
				77,
				70,
				41,
				5,
				8,
				31,
				91,
				69,
				89,
				82,
				95,
				47,
				20,
				8,
				22,
				80,
				76,
				86,
				91,
				84,
				48,
				36,
				63,
				58,
				48,
				7,
				43,
				108,
				112,
				98,
				111,
				96,
				7,
				41,
				43,
				32,
				32,
				40,
				31,
				61,
				42,
				61,
				45,
				53,
				45,
				38,
				58,
				63,
				63,
				118,
				106,
				116,
				121,
				138,
				228,
				223,
				199,
				203,
				221,
				140,
				144,
				130,
				143,
				128,
				226,
				201,
				201,
				208,
				192,
				212,
				207,
				235,
				214,
				203,
				205,
				223,
				216,
				146,
				142,
				144,
				157,
				150,
				244,
				219,
				219,
				254,
				238,
				230,
				253,
				253,
				175,
				177,
				173,
				174,
				163,
				208,
				224,
				244,
				226,
				234,
				241,
				211,
				255,
				184,
				164,
				190,
				179,
				188,
				222,
				250,
				246,
				243,
				250,
				229,
				226,
				249,
				181,
				215,
				203,
				196,
				201,
				188,
				138,
				154,
				132,
				145,
				138,
				143,
				143,
				149,
				199,
				217,
				197,
				214,
				219,
				182,
				150,
				138,
				154,
				143,
				221,
				207,
				211,
				220,
				209,
				186,
				150,
				135,
				129,
				135,
				164,
				172,
				160,
				168,
				166,
				169,
				169,
				150,
				170,
				173,
				164,
				181,
				179,
				165,
				168,
				170,
				251,
				229,
				249,
				242,
				255,
				159,
				175,
				183,
				178,
				164,
				180,
				178,
				131,
				189,
				184,
				79,
				88,
				92,
				72,
				67,
				95,
				12,
				16,
				2,
				103,
				79,
				66,
				83,
				74,
				65,
				75,
				78,
				120,
				87,
				87,
				74,
				90,
				82,
				73,
				120,
				64,
				95,
				95,
				117,
				88,
				90,
				65,
				111,
				101,
				124,
				122,
				34,
				47,
				88,
				98,
				118,
				98,
				108,
				71,
				111,
				107,
				97,
				70,
				117,
				110,
				118,
				109,
				62,
				34,
				60,
				49,
				50,
				71,
				127,
				101,
				119,
				123,
				82,
				122,
				6,
				15,
				13,
				27,
				45,
				0,
				25,
				3,
				22,
				67,
				93,
				65,
				74,
				71,
				54,
				0,
				9,
				14,
				20,
				13,
				13,
				95,
				65,
				93,
				54,
				28,
				19,
				4,
				27,
				18,
				26,
				1,
				28,
				46,
				58,
				58,
				39,
				32,
				34,
				7,
				49,
				44,
				46,
				109,
				102,
				0,
				54,
				42,
				47,
				43,
				17,
				61,
				126,
				98,
				124,
				113,
				114,
				0,
				36,
				62,
				36,
				54,
				51,
				48,
				254,
				210,
				216,
				204,
				142,
				146,
				140,
				129,
				130,
				224,
				210,
				196,
				199,
				211,
				193,
				193,
				248,
				194,
				152,
				132,
				158,
				147,
				156,
				254,
				192,
				214,
				209,
				197,
				211,
				211,
				245,
				193,
				170,
				182,
				168,
				165,
				174,
				218,
				252,
				233,
				227,
				247,
				229,
				229,
				199,
				243,
				164,
				184,
				186,
				206,
				235,
				252,
				236,
				220,
				243,
				232,
				252,
				231,
				215,
				227,
				249,
				226,
				228,
				223,
				153,
				132,
				134,
				197,
				206,
				171,
				137,
				158,
				129,
				145,
				137,
				145,
				146,
				142,
				139,
				139,
				218,
				198,
				216,
				213,
				222,
				170,
				143,
				152,
				128,
				176,
				159,
				132,
				152,
				131,
				212,
				200,
				234,
				231,
				232,
				155,
				171,
				188,
				163,
				184,
				176,
				160,
				165,
				145,
				163,
				181,
				169,
				172,
				169,
				168,
				177,
				182,
				176,
				172,
				252,
				224,
				242,
				255,
				240,
				158,
				161,
				185,
				177,
				167,
				89,
				11,
				21,
				9,
				126,
				93,
				67,
				71,
				71,
				64,
				84,
				107,
				85,
				72,
				74,
				105,
				85,
				88,
				76,
				88,
				74,
				86,
				83,
				83,
				97,
				71,
				66,
				84,
				83,
				67,
				117,
				81,
				110,
				121,
				109,
				122,
				125,
				62,
				44,
				48,
				34,
				47,
				32,
				82,
				114,
				117,
				97,
				96,
				110,
				90,
				124,
				125,
				108,
				122,
				111,
				110,
				32,
				51,
				45,
				49,
				58,
				55,
				87,
				124,
				30,
				18,
				72,
				84,
				78,
				67,
				76,
				62,
				22,
				2,
				20,
				4,
				70,
				90,
				68,
				73,
				90,
				56,
				23,
				12,
				16,
				11,
				14,
				4,
				82,
				78,
				80,
				93,
				86,
				39,
				27,
				6,
				62,
				42,
				36,
				10,
				33,
				43,
				41,
				109,
				127,
				99,
				16,
				51,
				41,
				45,
				33,
				38,
				46,
				17,
				43,
				54,
				48,
				13,
				51,
				50,
				38,
				21,
				63,
				61,
				50,
				50,
				38,
				28,
				206,
				139,
				149,
				137,
				130,
				143,
				255,
				217,
				195,
				215,
				213,
				210,
				134,
				154,
				132,
				137,
				154,
				248,
				205,
				202,
				202,
				208,
				209,
				216,
				192,
				253,
				209,
				220,
				211,
				151,
				137,
				149,
				166,
				171,
				196,
				230,
				237,
				238,
				248,
				228,
				237,
				237,
				160,
				188,
				166,
				171,
				164,
				214,
				238,
				250,
				234,
				237,
				218,
				254,
				232,
				248,
				178,
				174,
				176,
				189,
				182,
				212,
				251,
				248,
				154,
				135,
				141,
				157,
				135,
				128,
				130,
				169,
				131,
				151,
				133,
				193,
				219,
				199,
				200,
				197,
				182,
				154,
				139,
				141,
				171,
				143,
				152,
				156,
				134,
				150,
				148,
				179,
				143,
				215,
				201,
				213,
				230,
				235,
				139,
				187,
				171,
				174,
				184,
				164,
				173,
				173,
				148,
				168,
				171,
				162,
				228,
				248,
				250,
				247,
				248,
				149,
				191,
				172,
				168,
				144,
				189,
				183,
				185,
				183,
				191,
				178,
				176,
				129,
				67,
				70,
				77,
				9,
				19,
				15,
				126,
				66,
				78,
				70,
				106,
				82,
				73,
				73,
				119,
				92,
				73,
				79,
				93,
				84,
				119,
				81,
				90,
				82,
				120,
				64,
				95,
				95,
				101,
				82,
				71,
				70,
				99,
				100,
				102,
				41,
				51,
				47,
				32,
				45,
				87,
				112,
				101,
				115,
				38,
				58,
				36,
				86,
				99,
				104,
				108,
				124,
				115,
				86,
				114,
				123,
				125,
				89,
				99,
				126,
				120,
				68,
				113,
				102,
				25,
				2,
				7,
				7,
				45,
				28,
				30,
				11,
				54,
				12,
				11,
				4,
				8,
				71,
				89,
				69,
				47,
				8,
				29,
				11,
				52,
				12,
				19,
				19,
				51,
				16,
				19,
				20,
				5,
				4,
				32,
				12,
				58,
				46,
				104,
				116,
				110,
				99,
				108,
				12,
				33,
				55,
				41,
				55,
				35,
				103,
				121,
				101,
				118,
				123,
				25,
				44,
				42,
				55,
				8,
				36,
				34,
				54,
				112,
				108,
				118,
				123,
				116,
				22,
				216,
				206,
				201,
				221,
				199,
				192,
				194,
				233,
				195,
				215,
				197,
				129,
				155,
				135,
				136,
				133,
				255,
				214,
				217,
				208,
				210,
				159,
				129,
				157,
				158,
				147,
				245,
				201,
				198,
				222,
				198,
				204,
				222,
				242,
				248,
				236,
				174,
				178,
				172,
				161,
				162,
				197,
				233,
				243,
				245,
				243,
				202,
				228,
				247,
				254,
				184,
				164,
				190,
				179,
				188,
				219,
				231,
				255,
				252,
				223,
				247,
				250,
				241,
				181,
				215,
				203,
				196,
				201,
				162,
				142,
				159,
				153,
				172,
				130,
				141,
				132,
				198,
				218,
				196,
				201,
				218,
				175,
				129,
				137,
				155,
				177,
				157,
				144,
				151,
				211,
				205,
				209,
				218,
				215,
				161,
				155,
				188,
				174,
				186,
				160,
				168,
				166,
				169,
				169,
				135,
				174,
				161,
				168,
				170,
				134,
				160,
				161,
				168,
				190,
				171,
				170,
				254,
				226,
				252,
				241,
				242,
				134,
				163,
				180,
				164,
				153,
				181,
				184,
				79,
				11,
				21,
				9,
				104,
				70,
				64,
				89,
				71,
				81,
				114,
				68,
				87,
				82,
				65,
				86,
				78,
				72,
				87,
				75,
				74,
				125,
				69,
				110,
				93,
				65,
				68,
				115,
				79,
				113,
				93,
				89,
				126,
				110,
				122,
				91,
				107,
				126,
				121,
				104,
				113,
				119,
				112,
				96,
				114,
				111,
				84,
				100,
				110,
				115,
				94,
				112,
				114,
				107,
				121,
				111,
				64,
				118,
				97,
				100,
				115,
				100,
				96,
				114,
				24,
				4,
				29,
				25,
				39,
				11,
				43,
				31,
				13,
				22,
				16,
				40,
				2,
				33,
				13,
				9,
				14,
				30,
				10,
				43,
				27,
				14,
				9,
				24,
				1,
				7,
				31,
				23,
				16,
				4,
				17,
				1,
				25,
				32,
				33,
				57,
				8,
				38,
				32,
				57,
				39,
				49,
				18,
				36,
				55,
				50,
				33,
				54,
				46,
				55,
				49,
				52,
				55,
				43,
				8,
				60,
				57,
				54,
				22,
				56,
				58,
				35,
				49,
				39,
				248,
				206,
				217,
				220,
				203,
				220,
				216,
				254,
				202,
				194,
				210,
				197,
				138,
				135,
				236,
				202,
				201,
				207,
				246,
				216,
				211,
				218,
				156,
				128,
				146,
				253,
				223,
				223,
				211,
				152,
				216,
				218,
				237,
				226,
				230,
				205,
				225,
				226,
				237,
				228,
				236,
				173,
				228,
				238,
				243,
				244,
				225,
				247,
				180,
				238,
				235,
				252,
				236,
				209,
				253,
				240,
				247,
				230,
				227,
				244,
				228,
				185,
				228,
				244,
				153,
				152,
				159,
				134,
				156,
				139,
				185,
				158,
				135,
				145,
				161,
				145,
				143,
				164,
				136,
				140,
				159,
				149,
				140,
				173,
				145,
				148,
				153,
				147,
				167,
				128,
				149,
				131,
				184,
				150,
				153,
				144,
				234,
				246,
				232,
				229,
				238,
				159,
				173,
				190,
				177,
				180,
				175,
				179,
				162,
				231,
				249,
				229,
				138,
				186,
				170,
				173,
				183,
				190,
				176,
				142,
				183,
				160,
				163,
				184,
				185,
				185,
				149,
				165,
				67,
				104,
				68,
				64,
				75,
				65,
				88,
				121,
				77,
				72,
				69,
				79,
				108,
				116,
				65,
				86,
				73,
				82,
				87,
				87,
				119,
				91,
				28,
				0,
				18,
				28,
				66,
				84,
				69,
				67,
				27,
				69,
				127,
				105,
				100,
				96,
				109,
				32,
				62,
				35,
				50,
				44,
				102,
				114,
				41,
				97,
				109,
				105,
				127,
				52,
				55,
				105,
				108,
				112,
				108,
				120,
				96,
				103,
				121,
				116,
				101,
				56,
				102,
				112,
				25,
				31,
				71,
				25,
				27,
				13,
				0,
				4,
				1,
				76,
				82,
				79,
				86,
				72,
				2,
				22,
				85,
				29,
				23,
				21,
				26,
				26,
				14,
				82,
				93,
				28,
				0,
				20,
				24,
				19,
				27,
				22,
				63,
				38,
				45,
				39,
				58,
				97,
				40,
				34,
				29,
				46,
				37,
				53,
				46,
				40,
				32,
				2,
				31,
				15,
				119,
				43,
				59,
				44,
				40,
				114,
				34,
				38,
				50,
				61,
				63,
				52,
				123,
				100,
				132,
				155,
				135,
				204,
				192,
				217,
				254,
				200,
				209,
				214,
				204,
				213,
				213,
				135,
				153,
				133,
				251,
				220,
				223,
				203,
				219,
				216,
				221,
				201,
				215,
				245,
				217,
				221,
				194,
				210,
				198,
				231,
				239,
				250,
				253,
				236,
				253,
				251,
				202,
				228,
				238,
				247,
				229,
				243,
				245,
				167,
				185,
				165,
				217,
				238,
				235,
				237,
				241,
				242,
				218,
				244,
				254,
				231,
				245,
				227,
				196,
				242,
				229,
				224,
				143,
				152,
				156,
				191,
				143,
				131,
				153,
				136,
				164,
				138,
				140,
				149,
				131,
				149,
				182,
				128,
				139,
				142,
				157,
				138,
				138,
				190,
				143,
				158,
				151,
				157,
				148,
				152,
				152,
				144,
				167,
				154,
				184,
				191,
				135,
				187,
				170,
				170,
				190,
				139,
				171,
				175,
				180,
				164,
				180,
				149,
				161,
				180,
				175,
				190,
				171,
				173,
				159,
				172,
				191,
				184,
				188,
				183,
				185,
				191,
				177,
				247,
				233,
				245,
				121,
				78,
				91,
				90,
				71,
				64,
				66,
				108,
				82,
				74,
				99,
				77,
				79,
				66,
				74,
				81,
				110,
				84,
				83,
				92,
				80,
				103,
				79,
				79,
				84,
				103,
				95,
				90,
				83,
				89,
				20,
				8,
				42,
				110,
				102,
				125,
				124,
				118,
				69,
				105,
				84,
				98,
				108,
				116,
				99,
				39,
				57,
				37,
				94,
				94,
				75,
				90,
				95,
				76,
				95,
				110,
				125,
				97,
				100,
				85,
				127,
				101,
				113,
				118,
				30,
				2,
				7,
				7
			};
			// This walks every position once. It has to finish before any accessor runs, because
			// the offsets and lengths refer to the bytes after this transform, not to the stored
			// values.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// The key for each byte is its index XOR 170, so the same stored value turns into
				// different bytes at different positions. The int result is cut back to a byte,
				// which drops every bit of i above the low eight. For example, at i = 256 the low
				// byte of i is 0, so the key works out to 170 alone, the same as at i = 0. At i =
				// 257 the key matches the one at i = 1.
				StringTable.EncodedBytes[i] = (byte)((int)StringTable.EncodedBytes[i] ^ i ^ 170);
			}
		}

		/// <summary>
		/// After the static constructor runs, this holds the transformed bytes that Decode reads,
		/// not the values written in the initializer. It is internal and not readonly, so other
		/// code in the assembly could overwrite bytes that have not been decoded yet.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Each slot is filled by Decode on first use and never cleared. After that, the accessor
		/// returns the stored string without touching EncodedBytes. It is internal and writable, so
		/// code in the assembly that stores a value here changes what the matching accessor
		/// returns.
		/// </summary>
		internal static string[] Cache;

		/// <summary>
		/// This is the single conversion point shared by all 165 accessors. It reads length bytes
		/// starting at offset as UTF-8, writes the result into Cache at index, and returns it. The
		/// caller's null check and this write together make up the lazy cache.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// GetString works on a slice of the shared array without copying the table. A length
			// of 0 gives a zero-length string, and an offset plus length past 2244 would throw
			// ArgumentOutOfRangeException.
			string value = Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, length);
			// Nothing is locked here. If two threads miss the same slot at once, each decodes the
			// same bytes and stores an equal string, and whichever write comes last stays.
			StringTable.Cache[index] = value;
			// Returning the new string lets the accessor's ?? expression finish in one step.
			return value;
		}

		public static string String0()
		{
			// This span starts the table at byte 0 and reads 26 bytes, indices 0 through 25, so
			// String1 begins at 26.
			return StringTable.Cache[0] ?? StringTable.Decode(0, 0, 26);
		}

		public static string String1()
		{
			// The span is 13 bytes starting at 26, which is 26 + 13 = 39, where String2 begins.
			return StringTable.Cache[1] ?? StringTable.Decode(1, 26, 13);
		}

		public static string String2()
		{
			// Offset 39 plus 14 bytes gives 53, the offset String3 uses.
			return StringTable.Cache[2] ?? StringTable.Decode(2, 39, 14);
		}

		public static string String3()
		{
			// This span is only 3 bytes, 53 through 55, so String4 begins at 56.
			return StringTable.Cache[3] ?? StringTable.Decode(3, 53, 3);
		}

		public static string String4()
		{
			return StringTable.Cache[4] ?? StringTable.Decode(4, 56, 10);
		}

		public static string String5()
		{
			// 18 bytes from 66 end at index 83, and String6 takes over at 84.
			return StringTable.Cache[5] ?? StringTable.Decode(5, 66, 18);
		}

		public static string String6()
		{
			// This span is 2 bytes, 84 and 85.
			return StringTable.Cache[6] ?? StringTable.Decode(6, 84, 2);
		}

		public static string String7()
		{
			return StringTable.Cache[7] ?? StringTable.Decode(7, 86, 8);
		}

		public static string String8()
		{
			// At 37 bytes this is the largest span, 94 through 130, so String9 begins at 131.
			return StringTable.Cache[8] ?? StringTable.Decode(8, 94, 37);
		}

		public static string String9()
		{
			return StringTable.Cache[9] ?? StringTable.Decode(9, 131, 26);
		}

		public static string String10()
		{
			return StringTable.Cache[10] ?? StringTable.Decode(10, 157, 21);
		}

		public static string String11()
		{
			return StringTable.Cache[11] ?? StringTable.Decode(11, 178, 8);
		}

		public static string String12()
		{
			// This one-byte span at 186 yields at most one character, and String13 begins at 187.
			return StringTable.Cache[12] ?? StringTable.Decode(12, 186, 1);
		}

		public static string String13()
		{
			return StringTable.Cache[13] ?? StringTable.Decode(13, 187, 23);
		}

		public static string String14()
		{
			// 210 + 24 = 234, where String15 begins.
			return StringTable.Cache[14] ?? StringTable.Decode(14, 210, 24);
		}

		public static string String15()
		{
			return StringTable.Cache[15] ?? StringTable.Decode(15, 234, 22);
		}

		public static string String16()
		{
			// 5 bytes from 256 reach past index 255, which is where the key's index bits repeat
			// their low byte. For this span the key at 256 is again 170 alone.
			return StringTable.Cache[16] ?? StringTable.Decode(16, 256, 5);
		}

		public static string String17()
		{
			return StringTable.Cache[17] ?? StringTable.Decode(17, 261, 9);
		}

		public static string String18()
		{
			// This is a 2-byte span, 270 and 271.
			return StringTable.Cache[18] ?? StringTable.Decode(18, 270, 2);
		}

		public static string String19()
		{
			return StringTable.Cache[19] ?? StringTable.Decode(19, 272, 8);
		}

		public static string String20()
		{
			return StringTable.Cache[20] ?? StringTable.Decode(20, 280, 10);
		}

		public static string String21()
		{
			return StringTable.Cache[21] ?? StringTable.Decode(21, 290, 9);
		}

		public static string String22()
		{
			return StringTable.Cache[22] ?? StringTable.Decode(22, 299, 13);
		}

		public static string String23()
		{
			return StringTable.Cache[23] ?? StringTable.Decode(23, 312, 13);
		}

		public static string String24()
		{
			return StringTable.Cache[24] ?? StringTable.Decode(24, 325, 7);
		}

		public static string String25()
		{
			return StringTable.Cache[25] ?? StringTable.Decode(25, 332, 8);
		}

		public static string String26()
		{
			return StringTable.Cache[26] ?? StringTable.Decode(26, 340, 10);
		}

		public static string String27()
		{
			// 20 bytes from 350 give 370, the start of String28.
			return StringTable.Cache[27] ?? StringTable.Decode(27, 350, 20);
		}

		public static string String28()
		{
			return StringTable.Cache[28] ?? StringTable.Decode(28, 370, 7);
		}

		public static string String29()
		{
			return StringTable.Cache[29] ?? StringTable.Decode(29, 377, 16);
		}

		public static string String30()
		{
			return StringTable.Cache[30] ?? StringTable.Decode(30, 393, 13);
		}

		public static string String31()
		{
			return StringTable.Cache[31] ?? StringTable.Decode(31, 406, 16);
		}

		public static string String32()
		{
			return StringTable.Cache[32] ?? StringTable.Decode(32, 422, 13);
		}

		public static string String33()
		{
			// 26 bytes from 435 give 461, where String34 begins.
			return StringTable.Cache[33] ?? StringTable.Decode(33, 435, 26);
		}

		public static string String34()
		{
			return StringTable.Cache[34] ?? StringTable.Decode(34, 461, 10);
		}

		public static string String35()
		{
			return StringTable.Cache[35] ?? StringTable.Decode(35, 471, 9);
		}

		public static string String36()
		{
			// 25 bytes from 480 give 505, the offset of String37.
			return StringTable.Cache[36] ?? StringTable.Decode(36, 480, 25);
		}

		public static string String37()
		{
			return StringTable.Cache[37] ?? StringTable.Decode(37, 505, 7);
		}

		public static string String38()
		{
			return StringTable.Cache[38] ?? StringTable.Decode(38, 512, 13);
		}

		public static string String39()
		{
			return StringTable.Cache[39] ?? StringTable.Decode(39, 525, 9);
		}

		public static string String40()
		{
			// This is another one-byte span, at 534, followed directly by String41 at 535.
			return StringTable.Cache[40] ?? StringTable.Decode(40, 534, 1);
		}

		public static string String41()
		{
			return StringTable.Cache[41] ?? StringTable.Decode(41, 535, 20);
		}

		public static string String42()
		{
			return StringTable.Cache[42] ?? StringTable.Decode(42, 555, 11);
		}

		public static string String43()
		{
			return StringTable.Cache[43] ?? StringTable.Decode(43, 566, 15);
		}

		public static string String44()
		{
			return StringTable.Cache[44] ?? StringTable.Decode(44, 581, 8);
		}

		public static string String45()
		{
			return StringTable.Cache[45] ?? StringTable.Decode(45, 589, 14);
		}

		public static string String46()
		{
			return StringTable.Cache[46] ?? StringTable.Decode(46, 603, 10);
		}

		public static string String47()
		{
			// 19 bytes from 613 give 632, which String48 uses.
			return StringTable.Cache[47] ?? StringTable.Decode(47, 613, 19);
		}

		public static string String48()
		{
			return StringTable.Cache[48] ?? StringTable.Decode(48, 632, 11);
		}

		public static string String49()
		{
			return StringTable.Cache[49] ?? StringTable.Decode(49, 643, 14);
		}

		public static string String50()
		{
			return StringTable.Cache[50] ?? StringTable.Decode(50, 657, 12);
		}

		public static string String51()
		{
			return StringTable.Cache[51] ?? StringTable.Decode(51, 669, 14);
		}

		public static string String52()
		{
			// 4 bytes from 683 give 687.
			return StringTable.Cache[52] ?? StringTable.Decode(52, 683, 4);
		}

		public static string String53()
		{
			return StringTable.Cache[53] ?? StringTable.Decode(53, 687, 19);
		}

		public static string String54()
		{
			return StringTable.Cache[54] ?? StringTable.Decode(54, 706, 9);
		}

		public static string String55()
		{
			return StringTable.Cache[55] ?? StringTable.Decode(55, 715, 9);
		}

		public static string String56()
		{
			return StringTable.Cache[56] ?? StringTable.Decode(56, 724, 9);
		}

		public static string String57()
		{
			return StringTable.Cache[57] ?? StringTable.Decode(57, 733, 12);
		}

		public static string String58()
		{
			// 22 bytes from 745 give 767, where String59 begins.
			return StringTable.Cache[58] ?? StringTable.Decode(58, 745, 22);
		}

		public static string String59()
		{
			return StringTable.Cache[59] ?? StringTable.Decode(59, 767, 10);
		}

		public static string String60()
		{
			return StringTable.Cache[60] ?? StringTable.Decode(60, 777, 18);
		}

		public static string String61()
		{
			return StringTable.Cache[61] ?? StringTable.Decode(61, 795, 13);
		}

		public static string String62()
		{
			return StringTable.Cache[62] ?? StringTable.Decode(62, 808, 13);
		}

		public static string String63()
		{
			return StringTable.Cache[63] ?? StringTable.Decode(63, 821, 13);
		}

		public static string String64()
		{
			return StringTable.Cache[64] ?? StringTable.Decode(64, 834, 14);
		}

		public static string String65()
		{
			return StringTable.Cache[65] ?? StringTable.Decode(65, 848, 10);
		}

		public static string String66()
		{
			// 26 bytes from 858 give 884, the start of String67.
			return StringTable.Cache[66] ?? StringTable.Decode(66, 858, 26);
		}

		public static string String67()
		{
			return StringTable.Cache[67] ?? StringTable.Decode(67, 884, 21);
		}

		public static string String68()
		{
			// 27 bytes from 905 give 932.
			return StringTable.Cache[68] ?? StringTable.Decode(68, 905, 27);
		}

		public static string String69()
		{
			return StringTable.Cache[69] ?? StringTable.Decode(69, 932, 19);
		}

		public static string String70()
		{
			return StringTable.Cache[70] ?? StringTable.Decode(70, 951, 21);
		}

		public static string String71()
		{
			return StringTable.Cache[71] ?? StringTable.Decode(71, 972, 12);
		}

		public static string String72()
		{
			return StringTable.Cache[72] ?? StringTable.Decode(72, 984, 19);
		}

		public static string String73()
		{
			return StringTable.Cache[73] ?? StringTable.Decode(73, 1003, 12);
		}

		public static string String74()
		{
			return StringTable.Cache[74] ?? StringTable.Decode(74, 1015, 16);
		}

		public static string String75()
		{
			return StringTable.Cache[75] ?? StringTable.Decode(75, 1031, 14);
		}

		public static string String76()
		{
			return StringTable.Cache[76] ?? StringTable.Decode(76, 1045, 14);
		}

		public static string String77()
		{
			// 14 bytes from 1059 give 1073, the offset of String78.
			return StringTable.Cache[77] ?? StringTable.Decode(77, 1059, 14);
		}

		public static string String78()
		{
			return StringTable.Cache[78] ?? StringTable.Decode(78, 1073, 9);
		}

		public static string String79()
		{
			return StringTable.Cache[79] ?? StringTable.Decode(79, 1082, 9);
		}

		public static string String80()
		{
			return StringTable.Cache[80] ?? StringTable.Decode(80, 1091, 16);
		}

		public static string String81()
		{
			return StringTable.Cache[81] ?? StringTable.Decode(81, 1107, 14);
		}

		public static string String82()
		{
			// 24 bytes from 1121 give 1145, where String83 begins.
			return StringTable.Cache[82] ?? StringTable.Decode(82, 1121, 24);
		}

		public static string String83()
		{
			return StringTable.Cache[83] ?? StringTable.Decode(83, 1145, 11);
		}

		public static string String84()
		{
			return StringTable.Cache[84] ?? StringTable.Decode(84, 1156, 20);
		}

		public static string String85()
		{
			return StringTable.Cache[85] ?? StringTable.Decode(85, 1176, 17);
		}

		public static string String86()
		{
			return StringTable.Cache[86] ?? StringTable.Decode(86, 1193, 19);
		}

		public static string String87()
		{
			return StringTable.Cache[87] ?? StringTable.Decode(87, 1212, 9);
		}

		public static string String88()
		{
			return StringTable.Cache[88] ?? StringTable.Decode(88, 1221, 10);
		}

		public static string String89()
		{
			return StringTable.Cache[89] ?? StringTable.Decode(89, 1231, 12);
		}

		public static string String90()
		{
			// 15 bytes from 1243 give 1258, the start of String91.
			return StringTable.Cache[90] ?? StringTable.Decode(90, 1243, 15);
		}

		public static string String91()
		{
			return StringTable.Cache[91] ?? StringTable.Decode(91, 1258, 11);
		}

		public static string String92()
		{
			return StringTable.Cache[92] ?? StringTable.Decode(92, 1269, 15);
		}

		public static string String93()
		{
			return StringTable.Cache[93] ?? StringTable.Decode(93, 1284, 11);
		}

		public static string String94()
		{
			return StringTable.Cache[94] ?? StringTable.Decode(94, 1295, 17);
		}

		public static string String95()
		{
			return StringTable.Cache[95] ?? StringTable.Decode(95, 1312, 13);
		}

		public static string String96()
		{
			return StringTable.Cache[96] ?? StringTable.Decode(96, 1325, 14);
		}

		public static string String97()
		{
			return StringTable.Cache[97] ?? StringTable.Decode(97, 1339, 19);
		}

		public static string String98()
		{
			return StringTable.Cache[98] ?? StringTable.Decode(98, 1358, 18);
		}

		public static string String99()
		{
			return StringTable.Cache[99] ?? StringTable.Decode(99, 1376, 17);
		}

		public static string String100()
		{
			// 21 bytes from 1393 give 1414, where String101 begins.
			return StringTable.Cache[100] ?? StringTable.Decode(100, 1393, 21);
		}

		public static string String101()
		{
			return StringTable.Cache[101] ?? StringTable.Decode(101, 1414, 8);
		}

		public static string String102()
		{
			return StringTable.Cache[102] ?? StringTable.Decode(102, 1422, 14);
		}

		public static string String103()
		{
			return StringTable.Cache[103] ?? StringTable.Decode(103, 1436, 10);
		}

		public static string String104()
		{
			return StringTable.Cache[104] ?? StringTable.Decode(104, 1446, 9);
		}

		public static string String105()
		{
			// 21 bytes from 1455 give 1476.
			return StringTable.Cache[105] ?? StringTable.Decode(105, 1455, 21);
		}

		public static string String106()
		{
			return StringTable.Cache[106] ?? StringTable.Decode(106, 1476, 12);
		}

		public static string String107()
		{
			return StringTable.Cache[107] ?? StringTable.Decode(107, 1488, 8);
		}

		public static string String108()
		{
			return StringTable.Cache[108] ?? StringTable.Decode(108, 1496, 13);
		}

		public static string String109()
		{
			return StringTable.Cache[109] ?? StringTable.Decode(109, 1509, 11);
		}

		public static string String110()
		{
			return StringTable.Cache[110] ?? StringTable.Decode(110, 1520, 13);
		}

		public static string String111()
		{
			return StringTable.Cache[111] ?? StringTable.Decode(111, 1533, 17);
		}

		public static string String112()
		{
			return StringTable.Cache[112] ?? StringTable.Decode(112, 1550, 10);
		}

		public static string String113()
		{
			return StringTable.Cache[113] ?? StringTable.Decode(113, 1560, 15);
		}

		public static string String114()
		{
			return StringTable.Cache[114] ?? StringTable.Decode(114, 1575, 14);
		}

		public static string String115()
		{
			return StringTable.Cache[115] ?? StringTable.Decode(115, 1589, 13);
		}

		public static string String116()
		{
			return StringTable.Cache[116] ?? StringTable.Decode(116, 1602, 13);
		}

		public static string String117()
		{
			return StringTable.Cache[117] ?? StringTable.Decode(117, 1615, 13);
		}

		public static string String118()
		{
			// 27 bytes from 1628 give 1655, where String119 begins.
			return StringTable.Cache[118] ?? StringTable.Decode(118, 1628, 27);
		}

		public static string String119()
		{
			return StringTable.Cache[119] ?? StringTable.Decode(119, 1655, 13);
		}

		public static string String120()
		{
			return StringTable.Cache[120] ?? StringTable.Decode(120, 1668, 13);
		}

		public static string String121()
		{
			// This is a 6-byte span from 1681, and String122 follows at 1687.
			return StringTable.Cache[121] ?? StringTable.Decode(121, 1681, 6);
		}

		public static string String122()
		{
			return StringTable.Cache[122] ?? StringTable.Decode(122, 1687, 19);
		}

		public static string String123()
		{
			// 4 bytes from 1706 give 1710.
			return StringTable.Cache[123] ?? StringTable.Decode(123, 1706, 4);
		}

		public static string String124()
		{
			return StringTable.Cache[124] ?? StringTable.Decode(124, 1710, 17);
		}

		public static string String125()
		{
			return StringTable.Cache[125] ?? StringTable.Decode(125, 1727, 7);
		}

		public static string String126()
		{
			return StringTable.Cache[126] ?? StringTable.Decode(126, 1734, 20);
		}

		public static string String127()
		{
			return StringTable.Cache[127] ?? StringTable.Decode(127, 1754, 6);
		}

		public static string String128()
		{
			return StringTable.Cache[128] ?? StringTable.Decode(128, 1760, 17);
		}

		public static string String129()
		{
			// 5 bytes from 1777 give 1782.
			return StringTable.Cache[129] ?? StringTable.Decode(129, 1777, 5);
		}

		public static string String130()
		{
			return StringTable.Cache[130] ?? StringTable.Decode(130, 1782, 17);
		}

		public static string String131()
		{
			return StringTable.Cache[131] ?? StringTable.Decode(131, 1799, 5);
		}

		public static string String132()
		{
			// 13 bytes from 1804 end at 1817, which String133 and String134 both use as their
			// offset.
			return StringTable.Cache[132] ?? StringTable.Decode(132, 1804, 13);
		}

		public static string String133()
		{
			// A length of 0 gives a zero-length string. That result is not null, so it is cached
			// and later calls skip Decode like every other slot. It shares offset 1817 with
			// String134 without taking any bytes.
			return StringTable.Cache[133] ?? StringTable.Decode(133, 1817, 0);
		}

		public static string String134()
		{
			// This span starts at the same 1817 as the empty String133 and covers 1817 through
			// 1820, so String135 begins at 1821.
			return StringTable.Cache[134] ?? StringTable.Decode(134, 1817, 4);
		}

		public static string String135()
		{
			return StringTable.Cache[135] ?? StringTable.Decode(135, 1821, 15);
		}

		public static string String136()
		{
			return StringTable.Cache[136] ?? StringTable.Decode(136, 1836, 13);
		}

		public static string String137()
		{
			return StringTable.Cache[137] ?? StringTable.Decode(137, 1849, 13);
		}

		public static string String138()
		{
			return StringTable.Cache[138] ?? StringTable.Decode(138, 1862, 18);
		}

		public static string String139()
		{
			return StringTable.Cache[139] ?? StringTable.Decode(139, 1880, 11);
		}

		public static string String140()
		{
			return StringTable.Cache[140] ?? StringTable.Decode(140, 1891, 13);
		}

		public static string String141()
		{
			// 28 bytes from 1904 give 1932.
			return StringTable.Cache[141] ?? StringTable.Decode(141, 1904, 28);
		}

		public static string String142()
		{
			return StringTable.Cache[142] ?? StringTable.Decode(142, 1932, 13);
		}

		public static string String143()
		{
			// 25 bytes from 1945 give 1970, where String144 begins.
			return StringTable.Cache[143] ?? StringTable.Decode(143, 1945, 25);
		}

		public static string String144()
		{
			return StringTable.Cache[144] ?? StringTable.Decode(144, 1970, 11);
		}

		public static string String145()
		{
			// 27 bytes from 1981 give 2008.
			return StringTable.Cache[145] ?? StringTable.Decode(145, 1981, 27);
		}

		public static string String146()
		{
			return StringTable.Cache[146] ?? StringTable.Decode(146, 2008, 16);
		}

		public static string String147()
		{
			return StringTable.Cache[147] ?? StringTable.Decode(147, 2024, 7);
		}

		public static string String148()
		{
			// This is a 3-byte span, 2031 through 2033.
			return StringTable.Cache[148] ?? StringTable.Decode(148, 2031, 3);
		}

		public static string String149()
		{
			return StringTable.Cache[149] ?? StringTable.Decode(149, 2034, 20);
		}

		public static string String150()
		{
			return StringTable.Cache[150] ?? StringTable.Decode(150, 2054, 10);
		}

		public static string String151()
		{
			// 22 bytes from 2064 give 2086, the offset of String152.
			return StringTable.Cache[151] ?? StringTable.Decode(151, 2064, 22);
		}

		public static string String152()
		{
			return StringTable.Cache[152] ?? StringTable.Decode(152, 2086, 10);
		}

		public static string String153()
		{
			return StringTable.Cache[153] ?? StringTable.Decode(153, 2096, 19);
		}

		public static string String154()
		{
			return StringTable.Cache[154] ?? StringTable.Decode(154, 2115, 18);
		}

		public static string String155()
		{
			return StringTable.Cache[155] ?? StringTable.Decode(155, 2133, 9);
		}

		public static string String156()
		{
			// 22 bytes from 2142 give 2164.
			return StringTable.Cache[156] ?? StringTable.Decode(156, 2142, 22);
		}

		public static string String157()
		{
			return StringTable.Cache[157] ?? StringTable.Decode(157, 2164, 12);
		}

		public static string String158()
		{
			return StringTable.Cache[158] ?? StringTable.Decode(158, 2176, 21);
		}

		public static string String159()
		{
			return StringTable.Cache[159] ?? StringTable.Decode(159, 2197, 12);
		}

		public static string String160()
		{
			return StringTable.Cache[160] ?? StringTable.Decode(160, 2209, 7);
		}

		public static string String161()
		{
			return StringTable.Cache[161] ?? StringTable.Decode(161, 2216, 8);
		}

		public static string String162()
		{
			// 4 bytes from 2224 give 2228, where String163 begins.
			return StringTable.Cache[162] ?? StringTable.Decode(162, 2224, 4);
		}

		public static string String163()
		{
			// 3 bytes from 2228 give 2231, which String164 uses.
			return StringTable.Cache[163] ?? StringTable.Decode(163, 2228, 3);
		}

		public static string String164()
		{
			// This is the final span: 2231 + 13 = 2244, the length of EncodedBytes, so it reads
			// through the last byte of the table.
			return StringTable.Cache[164] ?? StringTable.Decode(164, 2231, 13);
		}
	}
}
