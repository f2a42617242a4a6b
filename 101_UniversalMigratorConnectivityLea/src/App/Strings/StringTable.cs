/*
 * Serves 348 indexed texts, numbered 706 through 1053, each through its own parameterless static
 * accessor. Each accessor reads the shared static Cache at its own number. Only when that entry is
 * null does it call LoadText with the same number, a start position and a length. Together the
 * accessors tile one contiguous range, because every start equals the previous start plus the
 * previous length. The slices run from 11851 up to, but not including, 16782, which covers 4931
 * positions with no gap or overlap. All of them rely on Cache and LoadText, which are members of
 * the partial class and are shared by every accessor here.
 */
namespace App.Strings
{
    internal partial class StringTable
    {
        /// <summary>
        /// Each accessor uses the number in its own name both as the Cache index and as the first
        /// LoadText argument, here 706 in both places. Because each slot is tied to one accessor, a
        /// value held in slot 706 is only ever returned by GetText706.
        /// </summary>
        public static string GetText706()
        {
            // The ?? operator reads Cache[706] once. A non-null entry is returned as it is, and
            // LoadText is not called. A null entry, whether never filled or holding null, makes
            // the call LoadText(706, 11851, 8), and that result is returned even if it is null.
            // Whether the result is ever written back to Cache is up to LoadText, not this line.
            return Cache[706] ?? LoadText(706, 11851, 8);
        }
        /// <summary>
        /// Nothing here takes a lock between the null check and the load. Two threads that both
        /// find slot 707 null will each call LoadText with the same arguments, so callers cannot
        /// count on a load running only once.
        /// </summary>
        public static string GetText707()
        {
            // Starts chain from one slice to the next. 706 began at 11851 with length 8, and 11851
            // + 8 = 11859 is this start. Its length of 16 then gives 11875 for GetText708. If one
            // length changes, every later start must shift by the same amount, or slices will
            // overlap or leave a gap.
            return Cache[707] ?? LoadText(707, 11859, 16);
        }
        public static string GetText708()
        {
            // Slice 708 covers positions 11875 through 11891, which is 17 positions. The next free
            // position is therefore 11892, and that is exactly where GetText709 starts.
            return Cache[708] ?? LoadText(708, 11875, 17);
        }
        public static string GetText709()
        {
            return Cache[709] ?? LoadText(709, 11892, 14);
        }
        public static string GetText710()
        {
            // Neighbouring lengths vary freely. 710 takes 9 positions from 11906 and ends at
            // 11914, and 711 resumes at 11915 with a length of 11.
            return Cache[710] ?? LoadText(710, 11906, 9);
        }
        public static string GetText711()
        {
            return Cache[711] ?? LoadText(711, 11915, 11);
        }
        public static string GetText712()
        {
            return Cache[712] ?? LoadText(712, 11926, 17);
        }
        public static string GetText713()
        {
            return Cache[713] ?? LoadText(713, 11943, 13);
        }
        public static string GetText714()
        {
            return Cache[714] ?? LoadText(714, 11956, 14);
        }
        public static string GetText715()
        {
            return Cache[715] ?? LoadText(715, 11970, 14);
        }
        public static string GetText716()
        {
            // 716 takes 16 positions from 11984 and ends at 11999. That hands the round start
            // 12000 to GetText717, whose 17 positions then lead to 12017.
            return Cache[716] ?? LoadText(716, 11984, 16);
        }
        public static string GetText717()
        {
            return Cache[717] ?? LoadText(717, 12000, 17);
        }
        public static string GetText718()
        {
            return Cache[718] ?? LoadText(718, 12017, 19);
        }
        public static string GetText719()
        {
            return Cache[719] ?? LoadText(719, 12036, 14);
        }
        public static string GetText720()
        {
            // 720 and 721 both have length 8, covering 12050 to 12057 and 12058 to 12065, and 722
            // then drops to 6. Equal lengths still get distinct starts, because each start is
            // worked out from the one before it.
            return Cache[720] ?? LoadText(720, 12050, 8);
        }
        public static string GetText721()
        {
            return Cache[721] ?? LoadText(721, 12058, 8);
        }
        public static string GetText722()
        {
            return Cache[722] ?? LoadText(722, 12066, 6);
        }
        public static string GetText723()
        {
            return Cache[723] ?? LoadText(723, 12072, 10);
        }
        public static string GetText724()
        {
            // At 28 positions this is the longest slice among 706 through 724. It spans 12082
            // through 12109, which is why GetText725 starts at 12110.
            return Cache[724] ?? LoadText(724, 12082, 28);
        }
        public static string GetText725()
        {
            return Cache[725] ?? LoadText(725, 12110, 8);
        }
        public static string GetText726()
        {
            return Cache[726] ?? LoadText(726, 12118, 6);
        }
        public static string GetText727()
        {
            return Cache[727] ?? LoadText(727, 12124, 10);
        }
        public static string GetText728()
        {
            return Cache[728] ?? LoadText(728, 12134, 13);
        }
        public static string GetText729()
        {
            return Cache[729] ?? LoadText(729, 12147, 13);
        }
        public static string GetText730()
        {
            // 730 takes 15 positions from 12160. Since 12160 + 15 = 12175, GetText731 starts
            // there.
            return Cache[730] ?? LoadText(730, 12160, 15);
        }
        public static string GetText731()
        {
            return Cache[731] ?? LoadText(731, 12175, 10);
        }
        public static string GetText732()
        {
            return Cache[732] ?? LoadText(732, 12185, 10);
        }
        public static string GetText733()
        {
            return Cache[733] ?? LoadText(733, 12195, 11);
        }
        public static string GetText734()
        {
            return Cache[734] ?? LoadText(734, 12206, 6);
        }
        public static string GetText735()
        {
            return Cache[735] ?? LoadText(735, 12212, 14);
        }
        public static string GetText736()
        {
            return Cache[736] ?? LoadText(736, 12226, 17);
        }
        public static string GetText737()
        {
            return Cache[737] ?? LoadText(737, 12243, 11);
        }
        public static string GetText738()
        {
            // Length 4 here covers only 12254 to 12257. A short slice follows the same rule as a
            // long one, and every length passed in this file is a positive count between 3 and 35.
            return Cache[738] ?? LoadText(738, 12254, 4);
        }
        public static string GetText739()
        {
            return Cache[739] ?? LoadText(739, 12258, 9);
        }
        public static string GetText740()
        {
            return Cache[740] ?? LoadText(740, 12267, 6);
        }
        public static string GetText741()
        {
            return Cache[741] ?? LoadText(741, 12273, 12);
        }
        public static string GetText742()
        {
            return Cache[742] ?? LoadText(742, 12285, 7);
        }
        public static string GetText743()
        {
            return Cache[743] ?? LoadText(743, 12292, 9);
        }
        public static string GetText744()
        {
            return Cache[744] ?? LoadText(744, 12301, 7);
        }
        public static string GetText745()
        {
            return Cache[745] ?? LoadText(745, 12308, 10);
        }
        public static string GetText746()
        {
            return Cache[746] ?? LoadText(746, 12318, 16);
        }
        public static string GetText747()
        {
            // 747 takes 21 positions from 12334 and ends at 12354, so GetText748 picks up at
            // 12355.
            return Cache[747] ?? LoadText(747, 12334, 21);
        }
        public static string GetText748()
        {
            return Cache[748] ?? LoadText(748, 12355, 16);
        }
        public static string GetText749()
        {
            return Cache[749] ?? LoadText(749, 12371, 19);
        }
        public static string GetText750()
        {
            // 750 and 753 both use length 4, at 12390 and 12408. Between them, 751 and 752 take 7
            // each: 12394 + 7 = 12401 and 12401 + 7 = 12408, so the chain holds across the pair.
            return Cache[750] ?? LoadText(750, 12390, 4);
        }
        public static string GetText751()
        {
            return Cache[751] ?? LoadText(751, 12394, 7);
        }
        public static string GetText752()
        {
            return Cache[752] ?? LoadText(752, 12401, 7);
        }
        public static string GetText753()
        {
            return Cache[753] ?? LoadText(753, 12408, 4);
        }
        public static string GetText754()
        {
            return Cache[754] ?? LoadText(754, 12412, 9);
        }
        public static string GetText755()
        {
            return Cache[755] ?? LoadText(755, 12421, 11);
        }
        public static string GetText756()
        {
            return Cache[756] ?? LoadText(756, 12432, 12);
        }
        public static string GetText757()
        {
            return Cache[757] ?? LoadText(757, 12444, 10);
        }
        public static string GetText758()
        {
            return Cache[758] ?? LoadText(758, 12454, 5);
        }
        public static string GetText759()
        {
            return Cache[759] ?? LoadText(759, 12459, 7);
        }
        public static string GetText760()
        {
            return Cache[760] ?? LoadText(760, 12466, 18);
        }
        public static string GetText761()
        {
            // 761 takes 17 positions from 12484, ending at 12500. GetText762 then takes 20 from
            // 12501, which brings the next start to 12521.
            return Cache[761] ?? LoadText(761, 12484, 17);
        }
        public static string GetText762()
        {
            return Cache[762] ?? LoadText(762, 12501, 20);
        }
        public static string GetText763()
        {
            return Cache[763] ?? LoadText(763, 12521, 11);
        }
        public static string GetText764()
        {
            return Cache[764] ?? LoadText(764, 12532, 18);
        }
        public static string GetText765()
        {
            // 764, 765 and 766 each take 18 positions, starting at 12532, 12550 and 12568. Since
            // 12568 + 18 = 12586, GetText767 starts there.
            return Cache[765] ?? LoadText(765, 12550, 18);
        }
        public static string GetText766()
        {
            return Cache[766] ?? LoadText(766, 12568, 18);
        }
        public static string GetText767()
        {
            return Cache[767] ?? LoadText(767, 12586, 9);
        }
        public static string GetText768()
        {
            return Cache[768] ?? LoadText(768, 12595, 16);
        }
        public static string GetText769()
        {
            // 769 runs 23 positions from 12611 and ends at 12633, so GetText770 begins at 12634.
            return Cache[769] ?? LoadText(769, 12611, 23);
        }
        public static string GetText770()
        {
            return Cache[770] ?? LoadText(770, 12634, 11);
        }
        public static string GetText771()
        {
            return Cache[771] ?? LoadText(771, 12645, 17);
        }
        public static string GetText772()
        {
            // Length 25 from 12662 ends at 12686, and GetText773 starts at 12687.
            return Cache[772] ?? LoadText(772, 12662, 25);
        }
        public static string GetText773()
        {
            return Cache[773] ?? LoadText(773, 12687, 16);
        }
        public static string GetText774()
        {
            return Cache[774] ?? LoadText(774, 12703, 14);
        }
        public static string GetText775()
        {
            return Cache[775] ?? LoadText(775, 12717, 20);
        }
        public static string GetText776()
        {
            return Cache[776] ?? LoadText(776, 12737, 20);
        }
        public static string GetText777()
        {
            return Cache[777] ?? LoadText(777, 12757, 16);
        }
        public static string GetText778()
        {
            return Cache[778] ?? LoadText(778, 12773, 21);
        }
        public static string GetText779()
        {
            // 779 takes only 5 positions, 12794 through 12798. GetText780 then takes 8 from 12799.
            return Cache[779] ?? LoadText(779, 12794, 5);
        }
        public static string GetText780()
        {
            return Cache[780] ?? LoadText(780, 12799, 8);
        }
        public static string GetText781()
        {
            // 781 and 782 take 24 and 23 positions: 12807 + 24 = 12831 and 12831 + 23 = 12854, the
            // start of GetText783.
            return Cache[781] ?? LoadText(781, 12807, 24);
        }
        public static string GetText782()
        {
            return Cache[782] ?? LoadText(782, 12831, 23);
        }
        public static string GetText783()
        {
            return Cache[783] ?? LoadText(783, 12854, 16);
        }
        public static string GetText784()
        {
            return Cache[784] ?? LoadText(784, 12870, 14);
        }
        public static string GetText785()
        {
            return Cache[785] ?? LoadText(785, 12884, 16);
        }
        public static string GetText786()
        {
            return Cache[786] ?? LoadText(786, 12900, 18);
        }
        public static string GetText787()
        {
            // Length 3 is the smallest in this file. 787 covers 12918, 12919 and 12920, and
            // GetText788 starts at 12921.
            return Cache[787] ?? LoadText(787, 12918, 3);
        }
        public static string GetText788()
        {
            return Cache[788] ?? LoadText(788, 12921, 19);
        }
        public static string GetText789()
        {
            return Cache[789] ?? LoadText(789, 12940, 12);
        }
        public static string GetText790()
        {
            // 790 takes 14 positions from 12952, so the next start, 12966, belongs to GetText791.
            return Cache[790] ?? LoadText(790, 12952, 14);
        }
        public static string GetText791()
        {
            return Cache[791] ?? LoadText(791, 12966, 11);
        }
        public static string GetText792()
        {
            return Cache[792] ?? LoadText(792, 12977, 12);
        }
        public static string GetText793()
        {
            return Cache[793] ?? LoadText(793, 12989, 9);
        }
        public static string GetText794()
        {
            // From 794 through 801 every slice has length 11, so the starts advance in a steady
            // step: 12998, 13009, 13020, and on up to 13075 for 801. That slice ends at 13085 and
            // hands 13086 to 802.
            return Cache[794] ?? LoadText(794, 12998, 11);
        }
        public static string GetText795()
        {
            return Cache[795] ?? LoadText(795, 13009, 11);
        }
        public static string GetText796()
        {
            return Cache[796] ?? LoadText(796, 13020, 11);
        }
        public static string GetText797()
        {
            return Cache[797] ?? LoadText(797, 13031, 11);
        }
        public static string GetText798()
        {
            return Cache[798] ?? LoadText(798, 13042, 11);
        }
        public static string GetText799()
        {
            return Cache[799] ?? LoadText(799, 13053, 11);
        }
        public static string GetText800()
        {
            return Cache[800] ?? LoadText(800, 13064, 11);
        }
        public static string GetText801()
        {
            return Cache[801] ?? LoadText(801, 13075, 11);
        }
        public static string GetText802()
        {
            // From 802 through 812 the step becomes 12, and the starts run 13086, 13098, and on up
            // to 13206. Then 13206 + 12 = 13218 is where GetText813 begins. Inside this run only,
            // the start for accessor n equals 13086 + 12 × (n − 802).
            return Cache[802] ?? LoadText(802, 13086, 12);
        }
        public static string GetText803()
        {
            return Cache[803] ?? LoadText(803, 13098, 12);
        }
        public static string GetText804()
        {
            return Cache[804] ?? LoadText(804, 13110, 12);
        }
        public static string GetText805()
        {
            return Cache[805] ?? LoadText(805, 13122, 12);
        }
        public static string GetText806()
        {
            return Cache[806] ?? LoadText(806, 13134, 12);
        }
        public static string GetText807()
        {
            // As a check on that step, 807 is five places after 802, and 13086 + 12 × 5 = 13146,
            // which is the start passed here.
            return Cache[807] ?? LoadText(807, 13146, 12);
        }
        public static string GetText808()
        {
            return Cache[808] ?? LoadText(808, 13158, 12);
        }
        public static string GetText809()
        {
            return Cache[809] ?? LoadText(809, 13170, 12);
        }
        public static string GetText810()
        {
            return Cache[810] ?? LoadText(810, 13182, 12);
        }
        public static string GetText811()
        {
            return Cache[811] ?? LoadText(811, 13194, 12);
        }
        public static string GetText812()
        {
            return Cache[812] ?? LoadText(812, 13206, 12);
        }
        public static string GetText813()
        {
            // 813 ends the equal-length run with 6 positions, 13218 through 13223. From 814 on the
            // lengths vary again.
            return Cache[813] ?? LoadText(813, 13218, 6);
        }
        public static string GetText814()
        {
            return Cache[814] ?? LoadText(814, 13224, 11);
        }
        public static string GetText815()
        {
            return Cache[815] ?? LoadText(815, 13235, 13);
        }
        public static string GetText816()
        {
            return Cache[816] ?? LoadText(816, 13248, 11);
        }
        public static string GetText817()
        {
            return Cache[817] ?? LoadText(817, 13259, 9);
        }
        public static string GetText818()
        {
            return Cache[818] ?? LoadText(818, 13268, 17);
        }
        public static string GetText819()
        {
            return Cache[819] ?? LoadText(819, 13285, 16);
        }
        public static string GetText820()
        {
            return Cache[820] ?? LoadText(820, 13301, 16);
        }
        public static string GetText821()
        {
            // 821 covers 4 positions from 13317, so GetText822 starts at 13317 + 4 = 13321.
            return Cache[821] ?? LoadText(821, 13317, 4);
        }
        public static string GetText822()
        {
            return Cache[822] ?? LoadText(822, 13321, 12);
        }
        public static string GetText823()
        {
            return Cache[823] ?? LoadText(823, 13333, 13);
        }
        public static string GetText824()
        {
            return Cache[824] ?? LoadText(824, 13346, 10);
        }
        public static string GetText825()
        {
            return Cache[825] ?? LoadText(825, 13356, 8);
        }
        public static string GetText826()
        {
            // 826 takes 17 positions from 13364, which puts GetText827 at 13381.
            return Cache[826] ?? LoadText(826, 13364, 17);
        }
        public static string GetText827()
        {
            return Cache[827] ?? LoadText(827, 13381, 14);
        }
        public static string GetText828()
        {
            return Cache[828] ?? LoadText(828, 13395, 14);
        }
        public static string GetText829()
        {
            return Cache[829] ?? LoadText(829, 13409, 16);
        }
        public static string GetText830()
        {
            return Cache[830] ?? LoadText(830, 13425, 14);
        }
        public static string GetText831()
        {
            // 831 takes 22 positions, 13439 through 13460, and GetText832 continues at 13461.
            return Cache[831] ?? LoadText(831, 13439, 22);
        }
        public static string GetText832()
        {
            return Cache[832] ?? LoadText(832, 13461, 17);
        }
        public static string GetText833()
        {
            return Cache[833] ?? LoadText(833, 13478, 8);
        }
        public static string GetText834()
        {
            return Cache[834] ?? LoadText(834, 13486, 13);
        }
        public static string GetText835()
        {
            return Cache[835] ?? LoadText(835, 13499, 15);
        }
        public static string GetText836()
        {
            // 836 takes 19 positions from 13514, ending at 13532, so the next start is 13533.
            return Cache[836] ?? LoadText(836, 13514, 19);
        }
        public static string GetText837()
        {
            return Cache[837] ?? LoadText(837, 13533, 10);
        }
        public static string GetText838()
        {
            return Cache[838] ?? LoadText(838, 13543, 8);
        }
        public static string GetText839()
        {
            return Cache[839] ?? LoadText(839, 13551, 10);
        }
        public static string GetText840()
        {
            return Cache[840] ?? LoadText(840, 13561, 14);
        }
        public static string GetText841()
        {
            // 841 takes 18 positions from 13575, which gives 13593 for GetText842.
            return Cache[841] ?? LoadText(841, 13575, 18);
        }
        public static string GetText842()
        {
            return Cache[842] ?? LoadText(842, 13593, 14);
        }
        public static string GetText843()
        {
            return Cache[843] ?? LoadText(843, 13607, 20);
        }
        public static string GetText844()
        {
            return Cache[844] ?? LoadText(844, 13627, 14);
        }
        public static string GetText845()
        {
            // Length 31 from 13641 reaches 13671, and GetText846 picks up at 13672.
            return Cache[845] ?? LoadText(845, 13641, 31);
        }
        public static string GetText846()
        {
            return Cache[846] ?? LoadText(846, 13672, 25);
        }
        public static string GetText847()
        {
            return Cache[847] ?? LoadText(847, 13697, 32);
        }
        public static string GetText848()
        {
            // 847 and 848 both take 32 positions: 13697 + 32 = 13729 and 13729 + 32 = 13761, the
            // start of GetText849.
            return Cache[848] ?? LoadText(848, 13729, 32);
        }
        public static string GetText849()
        {
            return Cache[849] ?? LoadText(849, 13761, 20);
        }
        public static string GetText850()
        {
            return Cache[850] ?? LoadText(850, 13781, 19);
        }
        public static string GetText851()
        {
            // 851 takes 30 positions, 13800 through 13829, so GetText852 starts at 13830.
            return Cache[851] ?? LoadText(851, 13800, 30);
        }
        public static string GetText852()
        {
            return Cache[852] ?? LoadText(852, 13830, 23);
        }
        public static string GetText853()
        {
            // Length 34, from 13853 through 13886, is the longest slice up to this point.
            // GetText854 starts at 13887.
            return Cache[853] ?? LoadText(853, 13853, 34);
        }
        public static string GetText854()
        {
            return Cache[854] ?? LoadText(854, 13887, 25);
        }
        public static string GetText855()
        {
            // 855 takes 21 positions from 13912, so 856 begins at 13933.
            return Cache[855] ?? LoadText(855, 13912, 21);
        }
        public static string GetText856()
        {
            return Cache[856] ?? LoadText(856, 13933, 17);
        }
        public static string GetText857()
        {
            return Cache[857] ?? LoadText(857, 13950, 16);
        }
        public static string GetText858()
        {
            return Cache[858] ?? LoadText(858, 13966, 31);
        }
        public static string GetText859()
        {
            // 859 spans 32 positions, 13997 through 14028, and GetText860 starts at 14029.
            return Cache[859] ?? LoadText(859, 13997, 32);
        }
        public static string GetText860()
        {
            return Cache[860] ?? LoadText(860, 14029, 20);
        }
        public static string GetText861()
        {
            return Cache[861] ?? LoadText(861, 14049, 19);
        }
        public static string GetText862()
        {
            return Cache[862] ?? LoadText(862, 14068, 11);
        }
        public static string GetText863()
        {
            return Cache[863] ?? LoadText(863, 14079, 11);
        }
        public static string GetText864()
        {
            return Cache[864] ?? LoadText(864, 14090, 13);
        }
        public static string GetText865()
        {
            return Cache[865] ?? LoadText(865, 14103, 19);
        }
        public static string GetText866()
        {
            return Cache[866] ?? LoadText(866, 14122, 25);
        }
        public static string GetText867()
        {
            // 867 takes 14 positions from 14147. GetText868 then takes 24 from 14161, which brings
            // the next start to 14185.
            return Cache[867] ?? LoadText(867, 14147, 14);
        }
        public static string GetText868()
        {
            return Cache[868] ?? LoadText(868, 14161, 24);
        }
        public static string GetText869()
        {
            return Cache[869] ?? LoadText(869, 14185, 23);
        }
        public static string GetText870()
        {
            return Cache[870] ?? LoadText(870, 14208, 21);
        }
        public static string GetText871()
        {
            // 871 takes 28 positions, 14229 through 14256, so GetText872 starts at 14257.
            return Cache[871] ?? LoadText(871, 14229, 28);
        }
        public static string GetText872()
        {
            return Cache[872] ?? LoadText(872, 14257, 15);
        }
        public static string GetText873()
        {
            return Cache[873] ?? LoadText(873, 14272, 14);
        }
        public static string GetText874()
        {
            return Cache[874] ?? LoadText(874, 14286, 9);
        }
        public static string GetText875()
        {
            return Cache[875] ?? LoadText(875, 14295, 8);
        }
        public static string GetText876()
        {
            return Cache[876] ?? LoadText(876, 14303, 20);
        }
        public static string GetText877()
        {
            return Cache[877] ?? LoadText(877, 14323, 16);
        }
        public static string GetText878()
        {
            // 878 covers only 5 positions, 14339 through 14343. GetText879 then takes 18 from
            // 14344.
            return Cache[878] ?? LoadText(878, 14339, 5);
        }
        public static string GetText879()
        {
            return Cache[879] ?? LoadText(879, 14344, 18);
        }
        public static string GetText880()
        {
            return Cache[880] ?? LoadText(880, 14362, 16);
        }
        public static string GetText881()
        {
            return Cache[881] ?? LoadText(881, 14378, 23);
        }
        public static string GetText882()
        {
            return Cache[882] ?? LoadText(882, 14401, 10);
        }
        public static string GetText883()
        {
            return Cache[883] ?? LoadText(883, 14411, 19);
        }
        public static string GetText884()
        {
            return Cache[884] ?? LoadText(884, 14430, 21);
        }
        public static string GetText885()
        {
            // 885 takes 9 positions from 14451, ending at 14459, and 886 starts at 14460.
            return Cache[885] ?? LoadText(885, 14451, 9);
        }
        public static string GetText886()
        {
            return Cache[886] ?? LoadText(886, 14460, 8);
        }
        public static string GetText887()
        {
            return Cache[887] ?? LoadText(887, 14468, 6);
        }
        public static string GetText888()
        {
            return Cache[888] ?? LoadText(888, 14474, 11);
        }
        public static string GetText889()
        {
            return Cache[889] ?? LoadText(889, 14485, 17);
        }
        public static string GetText890()
        {
            return Cache[890] ?? LoadText(890, 14502, 10);
        }
        public static string GetText891()
        {
            return Cache[891] ?? LoadText(891, 14512, 9);
        }
        public static string GetText892()
        {
            return Cache[892] ?? LoadText(892, 14521, 7);
        }
        public static string GetText893()
        {
            return Cache[893] ?? LoadText(893, 14528, 12);
        }
        public static string GetText894()
        {
            // 894 takes 9 positions from 14540, which gives 14549 for GetText895.
            return Cache[894] ?? LoadText(894, 14540, 9);
        }
        public static string GetText895()
        {
            return Cache[895] ?? LoadText(895, 14549, 14);
        }
        public static string GetText896()
        {
            return Cache[896] ?? LoadText(896, 14563, 15);
        }
        public static string GetText897()
        {
            return Cache[897] ?? LoadText(897, 14578, 17);
        }
        public static string GetText898()
        {
            // Length 29 from 14595 ends at 14623, and GetText899 starts at 14624.
            return Cache[898] ?? LoadText(898, 14595, 29);
        }
        public static string GetText899()
        {
            return Cache[899] ?? LoadText(899, 14624, 13);
        }
        public static string GetText900()
        {
            return Cache[900] ?? LoadText(900, 14637, 16);
        }
        public static string GetText901()
        {
            return Cache[901] ?? LoadText(901, 14653, 15);
        }
        public static string GetText902()
        {
            return Cache[902] ?? LoadText(902, 14668, 20);
        }
        public static string GetText903()
        {
            return Cache[903] ?? LoadText(903, 14688, 20);
        }
        public static string GetText904()
        {
            // 904 and 905 both take 12 positions: 14708 + 12 = 14720 and 14720 + 12 = 14732, the
            // start of GetText906.
            return Cache[904] ?? LoadText(904, 14708, 12);
        }
        public static string GetText905()
        {
            return Cache[905] ?? LoadText(905, 14720, 12);
        }
        public static string GetText906()
        {
            return Cache[906] ?? LoadText(906, 14732, 11);
        }
        public static string GetText907()
        {
            return Cache[907] ?? LoadText(907, 14743, 13);
        }
        public static string GetText908()
        {
            return Cache[908] ?? LoadText(908, 14756, 15);
        }
        public static string GetText909()
        {
            // 909 takes 16 positions from 14771, so GetText910 starts at 14787.
            return Cache[909] ?? LoadText(909, 14771, 16);
        }
        public static string GetText910()
        {
            return Cache[910] ?? LoadText(910, 14787, 18);
        }
        public static string GetText911()
        {
            return Cache[911] ?? LoadText(911, 14805, 19);
        }
        public static string GetText912()
        {
            return Cache[912] ?? LoadText(912, 14824, 15);
        }
        public static string GetText913()
        {
            return Cache[913] ?? LoadText(913, 14839, 20);
        }
        public static string GetText914()
        {
            // 914 spans 24 positions, 14859 through 14882, and 915 starts at 14883.
            return Cache[914] ?? LoadText(914, 14859, 24);
        }
        public static string GetText915()
        {
            return Cache[915] ?? LoadText(915, 14883, 17);
        }
        public static string GetText916()
        {
            return Cache[916] ?? LoadText(916, 14900, 18);
        }
        public static string GetText917()
        {
            return Cache[917] ?? LoadText(917, 14918, 20);
        }
        public static string GetText918()
        {
            // 918 takes 5 positions, 14938 through 14942, which puts GetText919 at 14943.
            return Cache[918] ?? LoadText(918, 14938, 5);
        }
        public static string GetText919()
        {
            return Cache[919] ?? LoadText(919, 14943, 10);
        }
        public static string GetText920()
        {
            return Cache[920] ?? LoadText(920, 14953, 13);
        }
        public static string GetText921()
        {
            return Cache[921] ?? LoadText(921, 14966, 11);
        }
        public static string GetText922()
        {
            return Cache[922] ?? LoadText(922, 14977, 8);
        }
        public static string GetText923()
        {
            return Cache[923] ?? LoadText(923, 14985, 10);
        }
        public static string GetText924()
        {
            return Cache[924] ?? LoadText(924, 14995, 15);
        }
        public static string GetText925()
        {
            // 925 takes 27 positions, 15010 through 15036, and the slice for 926 follows directly
            // at 15037.
            return Cache[925] ?? LoadText(925, 15010, 27);
        }
        public static string GetText926()
        {
            // Length 35, 15037 through 15071, ties with GetText1046 for the largest slice in this
            // file. GetText927 continues at 15072.
            return Cache[926] ?? LoadText(926, 15037, 35);
        }
        public static string GetText927()
        {
            return Cache[927] ?? LoadText(927, 15072, 13);
        }
        public static string GetText928()
        {
            return Cache[928] ?? LoadText(928, 15085, 13);
        }
        public static string GetText929()
        {
            return Cache[929] ?? LoadText(929, 15098, 17);
        }
        public static string GetText930()
        {
            return Cache[930] ?? LoadText(930, 15115, 8);
        }
        public static string GetText931()
        {
            return Cache[931] ?? LoadText(931, 15123, 12);
        }
        public static string GetText932()
        {
            return Cache[932] ?? LoadText(932, 15135, 13);
        }
        public static string GetText933()
        {
            return Cache[933] ?? LoadText(933, 15148, 10);
        }
        public static string GetText934()
        {
            // 934 and 935 take 25 and 20 positions: 15158 + 25 = 15183 and 15183 + 20 = 15203, the
            // start of GetText936.
            return Cache[934] ?? LoadText(934, 15158, 25);
        }
        public static string GetText935()
        {
            return Cache[935] ?? LoadText(935, 15183, 20);
        }
        public static string GetText936()
        {
            return Cache[936] ?? LoadText(936, 15203, 15);
        }
        public static string GetText937()
        {
            return Cache[937] ?? LoadText(937, 15218, 12);
        }
        public static string GetText938()
        {
            return Cache[938] ?? LoadText(938, 15230, 19);
        }
        public static string GetText939()
        {
            return Cache[939] ?? LoadText(939, 15249, 21);
        }
        public static string GetText940()
        {
            return Cache[940] ?? LoadText(940, 15270, 16);
        }
        public static string GetText941()
        {
            return Cache[941] ?? LoadText(941, 15286, 10);
        }
        public static string GetText942()
        {
            return Cache[942] ?? LoadText(942, 15296, 13);
        }
        public static string GetText943()
        {
            return Cache[943] ?? LoadText(943, 15309, 19);
        }
        public static string GetText944()
        {
            // 944 takes 13 positions from 15328, so GetText945 starts at 15341.
            return Cache[944] ?? LoadText(944, 15328, 13);
        }
        public static string GetText945()
        {
            return Cache[945] ?? LoadText(945, 15341, 12);
        }
        public static string GetText946()
        {
            return Cache[946] ?? LoadText(946, 15353, 14);
        }
        public static string GetText947()
        {
            return Cache[947] ?? LoadText(947, 15367, 7);
        }
        public static string GetText948()
        {
            return Cache[948] ?? LoadText(948, 15374, 17);
        }
        public static string GetText949()
        {
            return Cache[949] ?? LoadText(949, 15391, 9);
        }
        public static string GetText950()
        {
            return Cache[950] ?? LoadText(950, 15400, 11);
        }
        public static string GetText951()
        {
            return Cache[951] ?? LoadText(951, 15411, 12);
        }
        public static string GetText952()
        {
            // 952 takes 4 positions, 15423 through 15426, and 953 starts at 15427.
            return Cache[952] ?? LoadText(952, 15423, 4);
        }
        public static string GetText953()
        {
            return Cache[953] ?? LoadText(953, 15427, 8);
        }
        public static string GetText954()
        {
            return Cache[954] ?? LoadText(954, 15435, 7);
        }
        public static string GetText955()
        {
            return Cache[955] ?? LoadText(955, 15442, 12);
        }
        public static string GetText956()
        {
            return Cache[956] ?? LoadText(956, 15454, 6);
        }
        public static string GetText957()
        {
            return Cache[957] ?? LoadText(957, 15460, 13);
        }
        public static string GetText958()
        {
            return Cache[958] ?? LoadText(958, 15473, 13);
        }
        public static string GetText959()
        {
            // 959 takes 15 positions from 15486, ending at 15500, so GetText960 starts at 15501.
            return Cache[959] ?? LoadText(959, 15486, 15);
        }
        public static string GetText960()
        {
            return Cache[960] ?? LoadText(960, 15501, 8);
        }
        public static string GetText961()
        {
            return Cache[961] ?? LoadText(961, 15509, 17);
        }
        public static string GetText962()
        {
            return Cache[962] ?? LoadText(962, 15526, 5);
        }
        public static string GetText963()
        {
            return Cache[963] ?? LoadText(963, 15531, 12);
        }
        public static string GetText964()
        {
            return Cache[964] ?? LoadText(964, 15543, 13);
        }
        public static string GetText965()
        {
            // 965, 966 and 967 each take 8 positions, starting at 15556, 15564 and 15572. Since
            // 15572 + 8 = 15580, GetText968 starts there.
            return Cache[965] ?? LoadText(965, 15556, 8);
        }
        public static string GetText966()
        {
            return Cache[966] ?? LoadText(966, 15564, 8);
        }
        public static string GetText967()
        {
            return Cache[967] ?? LoadText(967, 15572, 8);
        }
        public static string GetText968()
        {
            return Cache[968] ?? LoadText(968, 15580, 14);
        }
        public static string GetText969()
        {
            return Cache[969] ?? LoadText(969, 15594, 23);
        }
        public static string GetText970()
        {
            // 970 and 971 both take 17 positions: 15617 + 17 = 15634 and 15634 + 17 = 15651, the
            // start of GetText972.
            return Cache[970] ?? LoadText(970, 15617, 17);
        }
        public static string GetText971()
        {
            return Cache[971] ?? LoadText(971, 15634, 17);
        }
        public static string GetText972()
        {
            return Cache[972] ?? LoadText(972, 15651, 10);
        }
        public static string GetText973()
        {
            return Cache[973] ?? LoadText(973, 15661, 11);
        }
        public static string GetText974()
        {
            return Cache[974] ?? LoadText(974, 15672, 16);
        }
        public static string GetText975()
        {
            return Cache[975] ?? LoadText(975, 15688, 10);
        }
        public static string GetText976()
        {
            return Cache[976] ?? LoadText(976, 15698, 8);
        }
        public static string GetText977()
        {
            // 977 takes 13 positions from 15706, so GetText978 starts at 15719.
            return Cache[977] ?? LoadText(977, 15706, 13);
        }
        public static string GetText978()
        {
            return Cache[978] ?? LoadText(978, 15719, 9);
        }
        public static string GetText979()
        {
            return Cache[979] ?? LoadText(979, 15728, 11);
        }
        public static string GetText980()
        {
            // From 980 through 998 every length stays between 4 and 9. 980 takes 5 positions from
            // 15739, so GetText981 starts at 15744.
            return Cache[980] ?? LoadText(980, 15739, 5);
        }
        public static string GetText981()
        {
            return Cache[981] ?? LoadText(981, 15744, 6);
        }
        public static string GetText982()
        {
            return Cache[982] ?? LoadText(982, 15750, 8);
        }
        public static string GetText983()
        {
            return Cache[983] ?? LoadText(983, 15758, 7);
        }
        public static string GetText984()
        {
            return Cache[984] ?? LoadText(984, 15765, 8);
        }
        public static string GetText985()
        {
            return Cache[985] ?? LoadText(985, 15773, 7);
        }
        public static string GetText986()
        {
            return Cache[986] ?? LoadText(986, 15780, 8);
        }
        public static string GetText987()
        {
            return Cache[987] ?? LoadText(987, 15788, 8);
        }
        public static string GetText988()
        {
            return Cache[988] ?? LoadText(988, 15796, 7);
        }
        public static string GetText989()
        {
            // 989 and 991 take 4 positions each, at 15803 and 15815. 990's 8 positions sit between
            // them, since 15807 + 8 = 15815.
            return Cache[989] ?? LoadText(989, 15803, 4);
        }
        public static string GetText990()
        {
            return Cache[990] ?? LoadText(990, 15807, 8);
        }
        public static string GetText991()
        {
            return Cache[991] ?? LoadText(991, 15815, 4);
        }
        public static string GetText992()
        {
            return Cache[992] ?? LoadText(992, 15819, 8);
        }
        public static string GetText993()
        {
            return Cache[993] ?? LoadText(993, 15827, 7);
        }
        public static string GetText994()
        {
            return Cache[994] ?? LoadText(994, 15834, 9);
        }
        public static string GetText995()
        {
            return Cache[995] ?? LoadText(995, 15843, 6);
        }
        public static string GetText996()
        {
            return Cache[996] ?? LoadText(996, 15849, 8);
        }
        public static string GetText997()
        {
            return Cache[997] ?? LoadText(997, 15857, 8);
        }
        public static string GetText998()
        {
            return Cache[998] ?? LoadText(998, 15865, 6);
        }
        public static string GetText999()
        {
            return Cache[999] ?? LoadText(999, 15871, 13);
        }
        public static string GetText1000()
        {
            // 1000 covers 11 positions, 15884 through 15894. The number in the name only picks the
            // cache slot and the first argument; it plays no part in working out the start.
            return Cache[1000] ?? LoadText(1000, 15884, 11);
        }
        public static string GetText1001()
        {
            return Cache[1001] ?? LoadText(1001, 15895, 14);
        }
        public static string GetText1002()
        {
            return Cache[1002] ?? LoadText(1002, 15909, 17);
        }
        public static string GetText1003()
        {
            return Cache[1003] ?? LoadText(1003, 15926, 15);
        }
        public static string GetText1004()
        {
            return Cache[1004] ?? LoadText(1004, 15941, 18);
        }
        public static string GetText1005()
        {
            return Cache[1005] ?? LoadText(1005, 15959, 24);
        }
        public static string GetText1006()
        {
            return Cache[1006] ?? LoadText(1006, 15983, 22);
        }
        public static string GetText1007()
        {
            // 1007 takes 13 positions from 16005, so GetText1008 starts at 16018.
            return Cache[1007] ?? LoadText(1007, 16005, 13);
        }
        public static string GetText1008()
        {
            return Cache[1008] ?? LoadText(1008, 16018, 10);
        }
        public static string GetText1009()
        {
            return Cache[1009] ?? LoadText(1009, 16028, 21);
        }
        public static string GetText1010()
        {
            return Cache[1010] ?? LoadText(1010, 16049, 15);
        }
        public static string GetText1011()
        {
            return Cache[1011] ?? LoadText(1011, 16064, 14);
        }
        public static string GetText1012()
        {
            return Cache[1012] ?? LoadText(1012, 16078, 11);
        }
        public static string GetText1013()
        {
            return Cache[1013] ?? LoadText(1013, 16089, 18);
        }
        public static string GetText1014()
        {
            // 1014 takes 16 positions from 16107, which puts GetText1015 at 16123.
            return Cache[1014] ?? LoadText(1014, 16107, 16);
        }
        public static string GetText1015()
        {
            return Cache[1015] ?? LoadText(1015, 16123, 10);
        }
        public static string GetText1016()
        {
            return Cache[1016] ?? LoadText(1016, 16133, 12);
        }
        public static string GetText1017()
        {
            return Cache[1017] ?? LoadText(1017, 16145, 9);
        }
        public static string GetText1018()
        {
            return Cache[1018] ?? LoadText(1018, 16154, 14);
        }
        public static string GetText1019()
        {
            return Cache[1019] ?? LoadText(1019, 16168, 13);
        }
        public static string GetText1020()
        {
            // 1020 takes 21 positions, 16181 through 16201, and 1021 starts at 16202.
            return Cache[1020] ?? LoadText(1020, 16181, 21);
        }
        public static string GetText1021()
        {
            return Cache[1021] ?? LoadText(1021, 16202, 16);
        }
        public static string GetText1022()
        {
            return Cache[1022] ?? LoadText(1022, 16218, 8);
        }
        public static string GetText1023()
        {
            return Cache[1023] ?? LoadText(1023, 16226, 13);
        }
        public static string GetText1024()
        {
            // 1024 takes 23 positions from 16239, ending at 16261, so GetText1025 starts at 16262.
            return Cache[1024] ?? LoadText(1024, 16239, 23);
        }
        public static string GetText1025()
        {
            return Cache[1025] ?? LoadText(1025, 16262, 20);
        }
        public static string GetText1026()
        {
            return Cache[1026] ?? LoadText(1026, 16282, 8);
        }
        public static string GetText1027()
        {
            return Cache[1027] ?? LoadText(1027, 16290, 6);
        }
        public static string GetText1028()
        {
            return Cache[1028] ?? LoadText(1028, 16296, 13);
        }
        public static string GetText1029()
        {
            return Cache[1029] ?? LoadText(1029, 16309, 16);
        }
        public static string GetText1030()
        {
            // 1030 takes 17 positions from 16325, which gives 16342 for GetText1031.
            return Cache[1030] ?? LoadText(1030, 16325, 17);
        }
        public static string GetText1031()
        {
            return Cache[1031] ?? LoadText(1031, 16342, 21);
        }
        public static string GetText1032()
        {
            return Cache[1032] ?? LoadText(1032, 16363, 7);
        }
        public static string GetText1033()
        {
            return Cache[1033] ?? LoadText(1033, 16370, 13);
        }
        public static string GetText1034()
        {
            return Cache[1034] ?? LoadText(1034, 16383, 16);
        }
        public static string GetText1035()
        {
            // 1035 takes 17 positions from 16399, so GetText1036 starts at 16416.
            return Cache[1035] ?? LoadText(1035, 16399, 17);
        }
        public static string GetText1036()
        {
            return Cache[1036] ?? LoadText(1036, 16416, 12);
        }
        public static string GetText1037()
        {
            // 1037 and 1038 take 26 and 27 positions: 16428 + 26 = 16454 and 16454 + 27 = 16481,
            // the start of GetText1039.
            return Cache[1037] ?? LoadText(1037, 16428, 26);
        }
        public static string GetText1038()
        {
            return Cache[1038] ?? LoadText(1038, 16454, 27);
        }
        public static string GetText1039()
        {
            return Cache[1039] ?? LoadText(1039, 16481, 23);
        }
        public static string GetText1040()
        {
            return Cache[1040] ?? LoadText(1040, 16504, 18);
        }
        public static string GetText1041()
        {
            return Cache[1041] ?? LoadText(1041, 16522, 21);
        }
        public static string GetText1042()
        {
            // 1042 spans 32 positions, 16543 through 16574, and GetText1043 starts at 16575.
            return Cache[1042] ?? LoadText(1042, 16543, 32);
        }
        public static string GetText1043()
        {
            return Cache[1043] ?? LoadText(1043, 16575, 16);
        }
        public static string GetText1044()
        {
            // 1044 and 1045 both take 24 positions: 16591 + 24 = 16615 and 16615 + 24 = 16639,
            // where the 35-position slice for 1046 begins.
            return Cache[1044] ?? LoadText(1044, 16591, 24);
        }
        public static string GetText1045()
        {
            return Cache[1045] ?? LoadText(1045, 16615, 24);
        }
        public static string GetText1046()
        {
            // Length 35 from 16639 through 16673 matches GetText926 as the largest slice.
            // GetText1047 starts at 16674.
            return Cache[1046] ?? LoadText(1046, 16639, 35);
        }
        public static string GetText1047()
        {
            return Cache[1047] ?? LoadText(1047, 16674, 10);
        }
        public static string GetText1048()
        {
            return Cache[1048] ?? LoadText(1048, 16684, 14);
        }
        public static string GetText1049()
        {
            return Cache[1049] ?? LoadText(1049, 16698, 14);
        }
        public static string GetText1050()
        {
            // 1050 takes 22 positions from 16712, so GetText1051 starts at 16734.
            return Cache[1050] ?? LoadText(1050, 16712, 22);
        }
        public static string GetText1051()
        {
            return Cache[1051] ?? LoadText(1051, 16734, 14);
        }
        public static string GetText1052()
        {
            // The read of Cache[1052] has to succeed before LoadText can be reached. Whatever
            // Cache is, it must accept every number up to 1053.
            return Cache[1052] ?? LoadText(1052, 16748, 17);
        }
        public static string GetText1053()
        {
            // The last slice, 1053, spans 16765 through 16781, so this file's range ends just
            // before 16782. An entry added as 1054 would have to start at 16782 to keep the chain
            // unbroken, and Cache would have to accept index 1054.
            return Cache[1053] ?? LoadText(1053, 16765, 17);
        }
    }
}
