/*
 * Holds a fixed table of 177 text values packed into one byte array, which is unmasked once when
 * the type initializes and then sliced and turned into strings on demand. Each public property
 * hands Lookup three numbers: its own cache slot, the position of its first byte and its byte
 * count. Slots run from 0 to 176 in declaration order, and the byte spans are laid end to end,
 * each one starting exactly where the previous one stops. Decoded strings go into a shared cache
 * array, so normally a slot is converted from UTF-8 only on its first read. The one required
 * ordering, unmasking before any slice is read, is guaranteed by the runtime finishing the static
 * constructor before any static member is used.
 */
namespace CyvoLio.UniversalMigrator.Connectivity.Wix
{
	/// <summary>
	/// Static and internal, so it has no instances and is reachable only from inside its own
	/// assembly. Its two arrays are shared by every caller and live as long as the loaded type
	/// does.
	/// </summary>
	internal static class Strings
	{
		#region Public static properties

		/// <summary>
		/// Every property calls Lookup on each read; only the first read of a slot decodes
		/// anything. Here slot 0 covers bytes 0 through 25 (26 bytes), and the next entry begins at
		/// 26 because 0 + 26 = 26. The offset/length pairs are positions in the unmasked array.
		/// Inserting, removing or resizing any entry shifts every later offset and changes each
		/// later byte's mask, so the whole table has to be regenerated rather than edited by hand.
		/// </summary>
		public static string OperationController_ExportCreatesBackupKey { get { return Lookup(0, 0, 26); } }
		public static string OperationController_ExportDefaultOutputPath { get { return Lookup(1, 26, 13); } }
		public static string OperationController_ExportDescriptionKey { get { return Lookup(2, 39, 11); } }
		public static string OperationController_ExportDisplayNameKey { get { return Lookup(3, 50, 3); } }
		public static string OperationController_ExportEnabledKey { get { return Lookup(4, 53, 2); } }
		public static string OperationController_ExportGitKey { get { return Lookup(5, 55, 8); } }
		public static string OperationController_ExportGitMaximumCommitCountKey { get { return Lookup(6, 63, 9); } }
		public static string OperationController_ExportGitMaximumCommitCountKeyType { get { return Lookup(7, 72, 8); } }
		public static string OperationController_ExportGitMinimumDateKey { get { return Lookup(8, 80, 11); } }
		public static string OperationController_ExportGitMinimumDateKeyType { get { return Lookup(9, 91, 16); } }
		/// <summary>
		/// A length of 0 makes Lookup return an empty string. It shares offset 107 with the next
		/// entry without overlapping, because a zero-length span reads no bytes. The empty string
		/// is not null, so it is cached like any other value.
		/// </summary>
		public static string OperationController_ExportGitNameKey { get { return Lookup(10, 107, 0); } }
		/// <summary>
		/// Spans bytes 107 through 150: 107 + 44 = 151, which is where slot 12 begins.
		/// </summary>
		public static string OperationController_ExportGitNameKeyType { get { return Lookup(11, 107, 44); } }
		public static string OperationController_ExportInstanceOnlyKey { get { return Lookup(12, 151, 13); } }
		public static string OperationController_ExportIPAddressKey { get { return Lookup(13, 164, 7); } }
		public static string OperationController_ExportMinimumArgumentCountKey { get { return Lookup(14, 171, 18); } }
		public static string OperationController_ExportNameKey { get { return Lookup(15, 189, 15); } }
		public static string OperationController_ExportOnlineHelpKey { get { return Lookup(16, 204, 18); } }
		public static string OperationController_ExportOnlineSupportKey { get { return Lookup(17, 222, 15); } }
		public static string OperationController_ExportOutputPathKey { get { return Lookup(18, 237, 8); } }
		public static string OperationController_ExportOutputPathKeyType { get { return Lookup(19, 245, 17); } }
		public static string OperationController_ExportPrintDetailsKey { get { return Lookup(20, 262, 9); } }
		public static string OperationController_ExportPublisherKey { get { return Lookup(21, 271, 13); } }
		public static string OperationController_ExportShortNameKey { get { return Lookup(22, 284, 10); } }
		public static string OperationController_ExportShowDetailsKey { get { return Lookup(23, 294, 18); } }
		public static string OperationController_ExportTypeKey { get { return Lookup(24, 312, 4); } }
		public static string OperationController_ExportUrlKey { get { return Lookup(25, 316, 13); } }
		/// <summary>
		/// One of the longer entries at 44 bytes; slot 27 starts at 329 + 44 = 373.
		/// </summary>
		public static string OperationController_ExportUsernameKey { get { return Lookup(26, 329, 44); } }
		public static string OperationController_ExportVersionKey { get { return Lookup(27, 373, 8); } }
		/// <summary>
		/// The slot numbering and the byte offsets carry on unbroken across the change in name
		/// prefix here. The table is a single sequence, not one sequence per group.
		/// </summary>
		public static string OperationController_ImportBatchStepKey { get { return Lookup(28, 381, 9); } }
		public static string OperationController_ImportBatchStepType { get { return Lookup(29, 390, 6); } }
		public static string OperationController_ImportCreatesRestorePointKey { get { return Lookup(30, 396, 7); } }
		public static string OperationController_ImportCreatesRestorePointType { get { return Lookup(31, 403, 7); } }
		public static string OperationController_ImportDescriptionKey { get { return Lookup(32, 410, 7); } }
		public static string OperationController_ImportDisplayNameKey { get { return Lookup(33, 417, 30); } }
		/// <summary>
		/// Spans 447 to 493 (47 bytes), the longest span so far; because the length counts bytes,
		/// the decoded string can hold fewer characters if any are multibyte in UTF-8.
		/// </summary>
		public static string OperationController_ImportDownloadUrlKey { get { return Lookup(34, 447, 47); } }
		public static string OperationController_ImportGitKey { get { return Lookup(35, 494, 36); } }
		public static string OperationController_ImportGitEmailKey { get { return Lookup(36, 530, 34); } }
		public static string OperationController_ImportGitNameKey { get { return Lookup(37, 564, 12); } }
		public static string OperationController_ImportIconKey { get { return Lookup(38, 576, 15); } }
		public static string OperationController_ImportIPAddressKey { get { return Lookup(39, 591, 17); } }
		public static string OperationController_ImportIsEnabledKey { get { return Lookup(40, 608, 10); } }
		public static string OperationController_ImportIsInstanceOnlyKey { get { return Lookup(41, 618, 11); } }
		public static string OperationController_ImportMapImportFolderStepKey { get { return Lookup(42, 629, 16); } }
		public static string OperationController_ImportMapImportFolderStepType { get { return Lookup(43, 645, 16); } }
		public static string OperationController_ImportMinimumArgumentCountKey { get { return Lookup(44, 661, 11); } }
		public static string OperationController_ImportNameKey { get { return Lookup(45, 672, 6); } }
		public static string OperationController_ImportOnlineHelpKey { get { return Lookup(46, 678, 9); } }
		public static string OperationController_ImportOnlineSupportKey { get { return Lookup(47, 687, 6); } }
		public static string OperationController_ImportOverridesExportPublisherKey { get { return Lookup(48, 693, 11); } }
		public static string OperationController_ImportOverridesExportTypeKey { get { return Lookup(49, 704, 10); } }
		public static string OperationController_ImportOverridesExportUrlKey { get { return Lookup(50, 714, 12); } }
		public static string OperationController_ImportPriceKey { get { return Lookup(51, 726, 8); } }
		public static string OperationController_ImportPrintDetailsKey { get { return Lookup(52, 734, 12); } }
		public static string OperationController_ImportPublisherKey { get { return Lookup(53, 746, 17); } }
		public static string OperationController_ImportServicingKey { get { return Lookup(54, 763, 11); } }
		public static string OperationController_ImportShortNameKey { get { return Lookup(55, 774, 14); } }
		public static string OperationController_ImportShowDetailsKey { get { return Lookup(56, 788, 15); } }
		public static string OperationController_ImportTypeKey { get { return Lookup(57, 803, 12); } }
		public static string OperationController_ImportUpdatesProgramFilesFolderKey { get { return Lookup(58, 815, 13); } }
		public static string OperationController_ImportUpdatesProgramFilesFolderType { get { return Lookup(59, 828, 11); } }
		public static string OperationController_ImportUrlKey { get { return Lookup(60, 839, 11); } }
		public static string OperationController_ImportUsernameKey { get { return Lookup(61, 850, 13); } }
		public static string OperationController_ImportVersionKey { get { return Lookup(62, 863, 9); } }
		/// <summary>
		/// The last entry of this name group ends at 872 + 26 = 898, which is the offset the next
		/// group starts from.
		/// </summary>
		public static string OperationController_StartExportExportingData { get { return Lookup(63, 872, 26); } }
		/// <summary>
		/// Slot 64 picks up at offset 898, continuing the same end-to-end layout.
		/// </summary>
		public static string WixDataSource_expectedGuid { get { return Lookup(64, 898, 8); } }
		public static string WixDataSource_expectedUpgradeCode { get { return Lookup(65, 906, 11); } }
		public static string WixDataSource_packageGuid { get { return Lookup(66, 917, 10); } }
		public static string WixDataSource_packageGuidExpectedSetOnDatabase { get { return Lookup(67, 927, 22); } }
		public static string WixDataSource_type { get { return Lookup(68, 949, 12); } }
		public static string WixDataSource_typeExpectedSetOnDatabase { get { return Lookup(69, 961, 33); } }
		public static string WixDataSource_updateCode { get { return Lookup(70, 994, 7); } }
		public static string WixDataSource_updateCodeExpectedSetOnDatabase { get { return Lookup(71, 1001, 13); } }
		public static string WixDataSource_upgradeCode { get { return Lookup(72, 1014, 18); } }
		public static string WixDataSource_upgradeCodeExpectedSetOnDatabase { get { return Lookup(73, 1032, 8); } }
		public static string WixDataSource_version { get { return Lookup(74, 1040, 8); } }
		public static string WixDataSource_versionExpectedSetOnDatabase { get { return Lookup(75, 1048, 9); } }
		public static string WixDataSource_wixMsi { get { return Lookup(76, 1057, 11); } }
		/// <summary>
		/// Slots 77 to 100 continue the sequence from offset 1068; each offset is still the
		/// previous offset plus the previous length.
		/// </summary>
		public static string WixExportImport_AddPatches { get { return Lookup(77, 1068, 20); } }
		public static string WixExportImport_ChangeInstructionsKey { get { return Lookup(78, 1088, 20); } }
		public static string WixExportImport_Default { get { return Lookup(79, 1108, 8); } }
		public static string WixExportImport_ExportFileDialogFilter { get { return Lookup(80, 1116, 16); } }
		public static string WixExportImport_ExportFileDialogTitle { get { return Lookup(81, 1132, 15); } }
		public static string WixExportImport_ExportingFromWix { get { return Lookup(82, 1147, 23); } }
		public static string WixExportImport_GetDocumentationKey { get { return Lookup(83, 1170, 13); } }
		public static string WixExportImport_ImportCompleted { get { return Lookup(84, 1183, 12); } }
		public static string WixExportImport_ImportCompletedCorrectly { get { return Lookup(85, 1195, 15); } }
		public static string WixExportImport_ImportDialogFilter { get { return Lookup(86, 1210, 11); } }
		public static string WixExportImport_ImportDialogTitle { get { return Lookup(87, 1221, 16); } }
		public static string WixExportImport_ImportingIntoWix { get { return Lookup(88, 1237, 26); } }
		public static string WixExportImport_InstallationRequiresCustomInstructionsKey { get { return Lookup(89, 1263, 16); } }
		public static string WixExportImport_InstallationRequiresDownloadedBundlesKey { get { return Lookup(90, 1279, 19); } }
		public static string WixExportImport_NeedsCustomInstructionsKey { get { return Lookup(91, 1298, 26); } }
		public static string WixExportImport_No { get { return Lookup(92, 1324, 12); } }
		public static string WixExportImport_NotAManagedDatabase { get { return Lookup(93, 1336, 13); } }
		public static string WixExportImport_NotAManagedDatabaseFile { get { return Lookup(94, 1349, 17); } }
		public static string WixExportImport_NothingToMigrate { get { return Lookup(95, 1366, 10); } }
		public static string WixExportImport_RemoveMsiPackage { get { return Lookup(96, 1376, 18); } }
		public static string WixExportImport_ShowDetails { get { return Lookup(97, 1394, 21); } }
		public static string WixExportImport_SomethingWentWrongMigrating { get { return Lookup(98, 1415, 23); } }
		public static string WixExportImport_StartingImport { get { return Lookup(99, 1438, 15); } }
		public static string WixExportImport_Yes { get { return Lookup(100, 1453, 11); } }
		/// <summary>
		/// Slot 101 starts at 1453 + 11 = 1464, directly after slot 100.
		/// </summary>
		public static string WixImportExport_CompletedCorrectlyKey { get { return Lookup(101, 1464, 21); } }
		public static string WixImportExport_ExportingFromWixKey { get { return Lookup(102, 1485, 17); } }
		public static string WixImportExport_ImportingIntoWixKey { get { return Lookup(103, 1502, 16); } }
		public static string WixImportExport_NoneMigratedKey { get { return Lookup(104, 1518, 16); } }
		public static string WixImportExport_ProductNotInstalledKey { get { return Lookup(105, 1534, 19); } }
		/// <summary>
		/// Slot 106 starts at 1553, the end of slot 105's 19-byte span.
		/// </summary>
		public static string WixReference_BundleExe { get { return Lookup(106, 1553, 21); } }
		public static string WixReference_Error { get { return Lookup(107, 1574, 12); } }
		public static string WixReference_HighestSystem { get { return Lookup(108, 1586, 15); } }
		public static string WixReference_MsiMajorUpgradeElement { get { return Lookup(109, 1601, 13); } }
		public static string WixReference_NotAManagedProject { get { return Lookup(110, 1614, 21); } }
		public static string WixReference_PackageGroupElement { get { return Lookup(111, 1635, 22); } }
		public static string WixReference_PackageRef { get { return Lookup(112, 1657, 8); } }
		public static string WixReference_RelatedBundle { get { return Lookup(113, 1665, 10); } }
		public static string WixReference_RelatedBundleElement { get { return Lookup(114, 1675, 15); } }
		public static string WixReference_SetupBootstrapper { get { return Lookup(115, 1690, 7); } }
		public static string WixReference_StateProperty { get { return Lookup(116, 1697, 11); } }
		public static string WixReference_StateUnknown { get { return Lookup(117, 1708, 11); } }
		public static string WixReference_UpgradeElement { get { return Lookup(118, 1719, 14); } }
		public static string WixReference_UriFormatResource { get { return Lookup(119, 1733, 12); } }
		public static string WixReference_WindowsInstaller { get { return Lookup(120, 1745, 13); } }
		public static string WixReference_WixAndMsiInDifferentTables { get { return Lookup(121, 1758, 14); } }
		public static string WixReference_WixAndMsiNotMatching { get { return Lookup(122, 1772, 14); } }
		public static string WixReference_WixProjectButNoMatchingSetup { get { return Lookup(123, 1786, 14); } }
		public static string WixReference_WixProjectWithoutSetupProject { get { return Lookup(124, 1800, 19); } }
		public static string WixReference_WixVersionPrefix { get { return Lookup(125, 1819, 19); } }
		public static string WixReference_WixXml { get { return Lookup(126, 1838, 8); } }
		public static string WixReference_WixXmlExt { get { return Lookup(127, 1846, 9); } }
		public static string WixReference_WixXmlSourcePart { get { return Lookup(128, 1855, 11); } }
		public static string WixReference_Xml { get { return Lookup(129, 1866, 6); } }
		public static string WixReference_XmlTable { get { return Lookup(130, 1872, 12); } }
		public static string WixReference_XmlTableContent { get { return Lookup(131, 1884, 24); } }
		/// <summary>
		/// These properties carry their slot number in their name: this one passes 132 and reads
		/// the 10 bytes from 1908 to 1917. They resolve through Lookup exactly like the named
		/// entries above.
		/// </summary>
		public static string Resource132 { get { return Lookup(132, 1908, 10); } }
		public static string Resource133 { get { return Lookup(133, 1918, 16); } }
		public static string Resource134 { get { return Lookup(134, 1934, 9); } }
		public static string Resource135 { get { return Lookup(135, 1943, 15); } }
		public static string Resource136 { get { return Lookup(136, 1958, 18); } }
		/// <summary>
		/// A 37-byte span, 1976 to 2012; slot 138 begins at 2013.
		/// </summary>
		public static string Resource137 { get { return Lookup(137, 1976, 37); } }
		public static string Resource138 { get { return Lookup(138, 2013, 9); } }
		public static string Resource139 { get { return Lookup(139, 2022, 18); } }
		public static string Resource140 { get { return Lookup(140, 2040, 8); } }
		public static string Resource141 { get { return Lookup(141, 2048, 5); } }
		public static string Resource142 { get { return Lookup(142, 2053, 10); } }
		public static string Resource143 { get { return Lookup(143, 2063, 17); } }
		public static string Resource144 { get { return Lookup(144, 2080, 15); } }
		public static string Resource145 { get { return Lookup(145, 2095, 5); } }
		public static string Resource146 { get { return Lookup(146, 2100, 13); } }
		public static string Resource147 { get { return Lookup(147, 2113, 37); } }
		public static string Resource148 { get { return Lookup(148, 2150, 4); } }
		public static string Resource149 { get { return Lookup(149, 2154, 7); } }
		public static string Resource150 { get { return Lookup(150, 2161, 15); } }
		public static string Resource151 { get { return Lookup(151, 2176, 13); } }
		/// <summary>
		/// Only 3 bytes, 2189 to 2191, which Lookup turns into a string of at most three
		/// characters.
		/// </summary>
		public static string Resource152 { get { return Lookup(152, 2189, 3); } }
		public static string Resource153 { get { return Lookup(153, 2192, 32); } }
		public static string Resource154 { get { return Lookup(154, 2224, 12); } }
		public static string Resource155 { get { return Lookup(155, 2236, 16); } }
		public static string Resource156 { get { return Lookup(156, 2252, 13); } }
		public static string Resource157 { get { return Lookup(157, 2265, 14); } }
		public static string Resource158 { get { return Lookup(158, 2279, 13); } }
		public static string Resource159 { get { return Lookup(159, 2292, 11); } }
		public static string Resource160 { get { return Lookup(160, 2303, 15); } }
		public static string Resource161 { get { return Lookup(161, 2318, 16); } }
		public static string Resource162 { get { return Lookup(162, 2334, 12); } }
		public static string Resource163 { get { return Lookup(163, 2346, 9); } }
		public static string Resource164 { get { return Lookup(164, 2355, 16); } }
		public static string Resource165 { get { return Lookup(165, 2371, 16); } }
		public static string Resource166 { get { return Lookup(166, 2387, 14); } }
		public static string Resource167 { get { return Lookup(167, 2401, 14); } }
		public static string Resource168 { get { return Lookup(168, 2415, 17); } }
		public static string Resource169 { get { return Lookup(169, 2432, 10); } }
		public static string Resource170 { get { return Lookup(170, 2442, 17); } }
		public static string Resource171 { get { return Lookup(171, 2459, 16); } }
		public static string Resource172 { get { return Lookup(172, 2475, 25); } }
		public static string Resource173 { get { return Lookup(173, 2500, 14); } }
		public static string Resource174 { get { return Lookup(174, 2514, 13); } }
		public static string Resource175 { get { return Lookup(175, 2527, 12); } }
		/// <summary>
		/// The final entry, slot 176, reads bytes 2539 through 2551. So the array must hold at
		/// least 2552 bytes for every span to be readable, and slot 176 is the last index the
		/// 177-element cache can take.
		/// </summary>
		public static string Resource176 { get { return Lookup(176, 2539, 13); } }
		#endregion

		#region Resource bundle lookup

		/// <summary>
		/// Stored masked. The static constructor overwrites these values in place, so after type
		/// initialization the array holds the UTF-8 bytes that Lookup slices, not the literal
		/// numbers written here. The field initializer runs before the static constructor body, so
		/// the loop there always sees this full list.
		/// </summary>
		private static byte[] bytes = {
			155,154,135,155,158,128,158,157,144,149,128,144,144,157,149,149,128,139,143,153,147,143,138,135,
			130,131,130,135,152,134,133,155,184,187,166,184,184,190,188,204,242,243,236,232,229,230,240,236,
			245,245,184,226,190,179,188,206,250,242,226,245,182,170,180,185,202,165,137,132,139,207,209,205,
			206,195,171,132,159,199,217,197,214,219,171,156,157,141,153,137,210,206,208,221,214,165,145,145,
			163,185,173,170,186,154,190,164,226,254,224,169,178,179,180,182,224,244,247,174,169,168,242,170,
			187,171,254,178,185,186,251,188,68,88,92,72,66,67,73,95,13,74,78,82,82,70,72,73,5,90,72,73,119,91,
			1,27,64,86,84,88,68,82,87,65,95,121,100,52,40,124,120,108,118,102,61,78,71,114,112,109,93,105,121,
			119,106,77,121,110,98,124,126,98,115,86,119,118,15,24,27,54,58,0,7,8,12,67,93,65,74,71,54,0,28,9,
			29,10,22,32,40,18,25,22,30,81,75,87,88,85,15,51,56,32,60,42,63,18,3,55,96,124,102,47,48,49,42,40,98,
			118,113,112,61,45,34,32,127,39,103,120,61,59,217,223,201,199,205,202,207,193,203,198,206,213,249,
			206,192,198,214,210,221,215,202,224,207,216,209,193,213,197,209,197,213,219,254,212,252,240,254,
			234,237,248,246,235,239,243,239,253,229,241,243,244,246,198,253,240,248,248,241,252,244,244,228,
			242,242,231,143,152,128,182,154,128,135,136,140,204,133,140,135,142,136,200,151,154,138,146,155,
			139,149,147,149,220,134,192,217,148,149,152,186,170,161,174,160,188,243,171,171,166,172,165,181,
			162,176,182,231,157,141,149,146,145,147,137,141,128,149,159,130,147,145,153,99,125,109,123,107,
			107,99,125,103,109,101,101,101,107,109,102,113,126,124,123,113,106,114,126,119,119,101,127,125,
			121,123,98,68,36,109,100,111,102,96,32,111,98,114,106,99,115,109,107,125,52,110,40,49,124,125,112,
			98,114,121,118,120,100,59,58,25,31,9,29,7,28,24,4,1,16,79,19,3,4,13,21,19,30,22,13,13,64,26,20,23,
			31,20,2,19,3,7,72,12,30,4,5,104,46,47,57,43,53,41,53,63,122,107,38,53,53,44,56,61,43,47,114,36,103,
			127,50,57,57,32,52,201,223,219,150,200,198,201,193,198,208,197,213,213,154,226,240,246,247,151,
			218,209,209,200,220,209,199,195,158,192,131,155,217,235,233,237,229,253,176,234,228,231,239,228,
			242,227,243,247,184,220,206,212,213,223,252,232,244,228,250,228,232,220,228,251,251,171,136,156,
			128,152,134,152,148,166,130,148,132,198,218,196,201,218,186,155,141,151,137,149,137,139,167,137,
			129,147,215,201,213,131,175,130,186,161,161,142,172,177,166,146,164,176,174,183,172,181,181,248,
			228,254,243,252,158,160,182,177,165,179,179,144,180,94,78,8,20,14,3,12,120,82,71,65,85,67,67,96,68,
			78,94,24,4,30,116,89,68,120,64,95,95,116,86,71,80,65,110,113,41,51,47,69,96,99,100,101,75,117,104,
			106,80,104,119,56,36,62,51,60,85,119,122,119,121,98,55,41,53,70,75,63,0,10,27,4,77,95,67,41,21,3,
			10,40,12,9,15,50,10,17,17,53,9,23,30,3,81,75,87,38,16,57,59,39,39,61,42,6,62,45,45,16,32,33,46,42,
			34,23,62,44,56,58,62,40,60,114,110,112,125,118,7,53,50,195,197,207,137,147,143,128,141,225,194,
			205,209,199,206,195,203,201,155,133,153,146,159,238,216,209,218,192,216,211,217,192,198,170,182,
			168,165,174,204,227,227,246,226,227,245,166,186,164,169,186,216,247,247,234,254,255,233,225,179,
			173,177,186,183,216,244,136,142,132,154,206,210,204,193,194,165,137,132,138,131,151,197,199,219,
			212,217,183,145,143,137,147,157,147,148,214,202,212,217,234,152,161,189,171,239,241,237,144,166,
			179,177,169,169,183,160,144,168,183,183,142,190,187,180,188,180,157,180,162,182,176,180,94,74,107,
			70,91,65,88,13,31,3,12,1,105,65,66,86,95,79,24,4,30,19,28,105,93,71,81,93,22,10,20,25,42,95,103,102,
			81,66,109,99,123,92,84,110,89,68,107,112,116,111,56,36,62,51,60,94,103,97,99,126,100,100,52,40,74,
			57,13,26,30,0,2,30,7,41,19,14,8,55,5,2,19,21,31,52,27,11,29,25,19,7,17,50,3,5,7,26,56,56,6,44,54,59,
			108,112,98,111,96,17,52,34,50,44,53,46,43,121,99,127,14,56,33,35,63,63,37,50,30,38,197,197,248,200,
			201,198,194,202,238,202,205,200,210,135,153,133,233,210,204,220,244,204,211,211,225,218,196,212,
			255,211,148,136,170,167,168,197,225,236,237,225,231,163,189,161,170,167,212,228,227,246,253,247,
			234,220,233,239,224,246,254,242,239,183,169,181,198,203,187,128,154,138,168,132,145,147,140,128,
			159,169,133,136,159,219,197,217,210,223,169,143,158,211,205,209,218,215,176,144,185,168,186,160,
			190,187,165,162,172,227,253,225,234,231,139,178,180,190,170,156,179,190,181,177,242,238,240,144,
			166,167,184,188,73,74,92,64,65,65,101,67,81,87,65,79,69,66,110,86,85,85,113,87,77,75,93,83,81,86,
			121,85,22,10,20,25,42,74,120,121,64,110,97,104,34,62,32,45,38,70,116,117,76,126,106,106,119,112,114,
			61,47,51,60,49,95,100,82,103,15,14,72,84,78,67,76,61,7,17,13,8,21,20,13,10,20,8,88,68,94,60,29,16,2,
			18,25,22,24,61,7,26,36,27,61,43,34,38,63,37,43,45,39,5,39,51,37,1,59,47,61,9,43,61,48,52,33,59,53,
			53,118,106,116,121,138,231,201,199,202,198,194,202,242,194,199,196,243,213,200,133,135,155,148,153,
			233,222,207,239,215,192,213,223,194,227,219,251,229,229,199,249,235,225,233,255,241,163,189,161,
			197,230,233,245,251,242,255,247,212,236,243,243,209,242,253,225,247,254,243,251,163,143,200,212,
			206,195,204,174,131,142,144,128,143,128,138,177,131,139,157,217,195,223,208,221,166,154,132,157,
			147,215,201,213,230,235,142,160,188,188,184,132,175,162,167,164,147,181,168,229,231,251,244,249,
			141,177,189,173,161,187,191,165,159,186,181,178,79,126,90,69,14,18,12,1,2,103,73,82,82,85,77,71,79,
			79,81,86,80,108,72,92,70,70,67,17,11,23,24,21,79,111,97,125,97,125,88,116,114,102,32,60,38,43,36,
			86,110,122,108,108,109,63,33,61,62,51,70,120,101,126,118,124,6,2,28,16,61,27,13,25,23,16,64,92,70,
			75,68,54,31,21,28,16,16,24,47,9,19,7,21,81,75,87,88,85,14,42,60,44,13,61,41,44,54,38,36,97,123,103,
			104,101,30,58,44,60,11,47,56,60,38,54,52,113,107,119,120,117,250,222,202,197,199,220,196,196,204,
			196,228,192,210,198,132,152,154,248,217,212,206,222,213,218,220,225,213,210,223,199,221,208,228,
			255,194,250,225,225,207,226,236,247,225,226,242,206,224,165,167,187,180,185,221,254,241,237,243,
			250,247,255,223,243,180,168,202,199,200,168,141,155,133,155,139,151,153,193,219,199,200,197,182,
			154,139,141,191,156,136,148,132,154,132,136,178,150,128,144,234,246,232,138,161,161,184,172,161,
			183,138,178,169,169,148,183,179,182,185,171,167,150,178,187,189,150,189,176,191,187,244,232,10,7,
			8,121,70,64,66,72,2,30,0,98,73,73,80,68,89,79,114,74,81,81,117,83,84,92,126,80,91,82,20,8,42,39,40,
			76,99,110,101,97,113,35,61,33,42,39,84,109,117,117,125,106,62,34,60,49,50,82,116,117,100,114,103,
			102,15,24,72,84,78,67,76,46,13,14,16,0,8,30,68,88,90,87,88,51,17,29,40,20,6,31,21,81,75,87,88,85,8,
			34,58,61,38,11,45,57,39,99,125,97,106,103,8,36,56,62,52,18,59,38,47,125,111,115,124,113,26,56,55,52,
			222,194,199,199,221,143,145,141,142,131,229,217,210,194,202,193,223,223,254,208,219,211,216,206,
			146,142,144,242,217,217,192,212,233,255,194,250,225,225,197,227,228,236,206,224,235,226,194,236,
			232,232,236,185,163,191,176,189,222,242,227,229,182,170,180,212,142,143,154,140,157,156,166,158,
			141,141,180,128,129,199,217,197,214,219,168,139,151,146,157,143,139,211,205,209,166,152,135,129,
			171,167,137,173,170,189,169,190,177,137,179,174,168,134,160,161,168,190,171,170,157,176,169,179,
			166,161,169,241,235,247,248,245,121,94,74,77,71,89,69,94,75,76,78,1,27,7,8,5,121,82,76,64,30,2,28,
			17,18,99,95,66,66,86,88,118,101,111,109,41,51,47,32,45,81,119,114,100,99,115,69,97,126,105,125,106,
			109,63,33,61,66,124,99,101,119,123,85,113,14,25,13,26,29,37,31,2,12,34,4,5,20,2,23,22,41,15,10,28,
			27,11,61,25,22,1,21,2,5,57,1,24,40,46,58,105,115,111,9,53,54,38,46,37,35,35,2,44,63,55,60,42,20,44,
			51,51,7,32,53,35,28,36,59,59,227,207,136,148,142,131,140,232,207,194,201,205,134,154,132,137,154,
			255,209,202,206,211,221,196,237,253,209,220,211,151,137,149,166,171,203,251,235,238,248,232,230,
			220,193,245,166,186,164,214,242,250,234,253,178,191,212,242,225,231,222,240,251,242,180,168,202,
			131,156,157,158,156,214,194,205,148,151,150,200,144,141,157,212,152,151,148,209,150,146,142,134,
			146,156,157,147,133,219,156,164,184,188,168,162,163,130,162,172,166,132,164,160,166,177,169,174,
			172,175,174,240,168,181,165,179,163,185,162,248,180,187,184,5,68,73,92,90,71,3,76,65,64,69,82,85,
			95,92,93,121,84,86,77,95,92,72,126,71,64,68,94,91,113,93,80,102,111,76,108,104,102,98,100,118,106,
			111,111,76,116,107,107,84,122,117,124,109,111,125,126,119,51,45,49,58,55,80,124,25,27,4,8,23,33,13,
			0,7,67,93,65,74,71,32,4,14,26,44,0,14,26,92,64,82,95,80,55,31,18,24,17,30,50,56,44,110,114,108,97,
			98,15,37,38,39,36,61,12,62,123,101,121,29,48,50,41,51,48,36,27,37,56,58,25,203,216,220,232,205,219,
			197,219,203,215,217,129,155,135,136,133,234,201,209,212,223,205,197,244,220,213,223,145,139,151,
			152,149,218,226,235,253,251,253,233,173,191,163,172,161,207,233,226,234,186,166,184,220,243,254,
			245,241,211,247,244,227,243,228,231,223,153,132,134,185,134,128,130,136,163,135,132,147,131,148,
			151,175,137,148,150,186,145,138,146,137,128,138,179,158,146,146,212,200,234,231,232,140,255,249,
			248,157,170,172,174,164,230,250,228,149,181,168,172,184,178,158,184,185,160,182,163,162,156,164,
			187,187,107,79,76,91,75,92,95,13,31,3,12,1,103,67,64,87,95,72,75,117,87,81,89,15,18,14,16,114,89,89,
			64,84,105,127,68,104,108,106,96,71,113,108,110,45,38,73,101,104,127,104,104,120,125,122,88,116,
			97,99,124,112,111,89,117,120,15,75,85,73,66,79,32,12,0,6,12,53,31,23,1,69,71,91,8,24,25,22,18,26,
			92,16,5,3,5,24,6,5,43,44,33,39,41,97,32,36,47,42,52,49,39,32,45,43,61,117,55,63,56,44,57,41, };

		/// <summary>
		/// Runs once per loaded type, before the first property read, after both field initializers
		/// have run. It finishes unmasking the entire array before any Lookup call can read from
		/// it.
		/// </summary>
		static Strings()
		{
			// The value 0xAA is 170 in decimal. It is combined with each byte's position, so
			// identical plain bytes at different positions are stored as different numbers.
			const int XorConst = 0xAA;
			// Walks the whole array, including any bytes past the last span, so every stored
			// position is unmasked whether or not a property reads it.
			for (int i = 0; i < bytes.Length; i++) {
				// The mask for position i is the low eight bits of i ^ 0xAA: position 0 gets 0xAA,
				// position 1 gets 0xAB, position 5 gets 0xAF. Position 256 gives 0x1AA, whose low
				// byte is 0xAA again, so the mask pattern repeats every 256 positions. XOR undoes
				// itself, so applying the same masks to plain bytes yields the stored form. That
				// is also why moving a byte to a new position requires masking it again.
				bytes[i] = (byte)(bytes[i] ^ i ^ XorConst);
			}
		}

		/// <summary>
		/// One slot per property index, 0 through 176. A null entry means that slot has not been
		/// decoded yet. An index of 177 or more would throw IndexOutOfRangeException in Lookup.
		/// </summary>
		private static string[] stringCache = new string[177];

		/// <summary>
		/// Returns the string for a slot, decoding its byte span on first use and serving the
		/// cached reference afterwards. The caller must pass a slot within 0 to 176 and an offset
		/// and length lying inside the array. Otherwise the array access or GetString throws, and
		/// nothing is cached for that slot.
		/// </summary>
		private static string Lookup(int index, int offset, int length)
		{
			// Only null counts as empty, so a slot holding an empty string, such as slot 10, is
			// treated as filled and returned without decoding again.
			if(stringCache[index] != null) {
				// After the first call, this is the only path taken for a slot, so later reads
				// cost one array access.
				return stringCache[index];
			}
			// The length is a byte count, not a character count. Encoding.UTF8 replaces invalid
			// byte sequences with U+FFFD instead of throwing, so a span that does not hold valid
			// UTF-8 still produces a string.
			string returnString = System.Text.Encoding.UTF8.GetString(bytes, offset, length);
			// Two threads reading an empty slot at the same moment can both decode it. Each stores
			// an equal string, and whichever write lands last is the one kept.
			stringCache[index] = returnString;
			// The first caller gets the same reference that was just cached, so every reader of a
			// slot normally shares one string instance.
			return returnString;
		}

		#endregion
	}
}
