/*
 * Holds the string keys that name individual records. There is one public static field per key,
 * grouped by a prefix that matches one of the six schema names in GDESchemaKeys: Screen, Item,
 * TextString, User, Hint and HintMeta. Each field name is that prefix, an underscore, and the key
 * text, so Screen_10100 holds "10100" and TextString_gmp_rateus holds "gmp_rateus". There are no
 * methods and no instance state, so callers read the fields directly. The Hint group and the
 * reward_hint_ part of the TextString group are kept as matching lists.
 */
namespace GameDataEditor
{
	/// <summary>
	/// Provides compile-time checking of item key references.
	/// </summary>
    public class GDEItemKeys
    {
		/// <summary>
		/// The empty public constructor allows an instance, but the instance carries nothing
		/// because every other member is static, so fields are read through the class name, as in
		/// GDEItemKeys.Screen_10100.
		/// </summary>
		public GDEItemKeys() {}
        /// <summary>
        /// These fields are static but not const or readonly. Each use reads the field at run time
        /// instead of having the text copied in at compile time, any code can assign a new value
        /// that all later readers will see, and none can be used as a case label in a switch, which
        /// requires constants.
        /// </summary>
        public static string Screen_10100 = "10100";
        public static string Screen_10110 = "10110";
        public static string Screen_10200 = "10200";
        public static string Screen_10201 = "10201";
        public static string Screen_10210 = "10210";
        public static string Screen_10211 = "10211";
        public static string Screen_10212 = "10212";
        public static string Screen_10213 = "10213";
        public static string Screen_10214 = "10214";
        public static string Screen_10215 = "10215";
        public static string Screen_10216 = "10216";
        public static string Screen_10217 = "10217";
        public static string Screen_10220 = "10220";
        public static string Screen_10221 = "10221";
        public static string Screen_10230 = "10230";
        public static string Screen_10231 = "10231";
        public static string Screen_10240 = "10240";
        public static string Screen_10241 = "10241";
        public static string Screen_10242 = "10242";
        public static string Screen_10300 = "10300";
        public static string Screen_10310 = "10310";
        public static string Screen_10320 = "10320";
        public static string Screen_10321 = "10321";
        public static string Screen_10322 = "10322";
        public static string Screen_10332 = "10332";
        public static string Screen_10333 = "10333";
        public static string Screen_10334 = "10334";
        public static string Screen_10335 = "10335";
        public static string Screen_10400 = "10400";
        public static string Screen_10410 = "10410";
        public static string Screen_10411 = "10411";
        public static string Screen_10412 = "10412";
        public static string Screen_10413 = "10413";
        public static string Screen_10414 = "10414";
        public static string Screen_10415 = "10415";
        public static string Screen_10416 = "10416";
        public static string Screen_10420 = "10420";
        public static string Screen_10430 = "10430";
        public static string Screen_10431 = "10431";
        public static string Screen_10432 = "10432";
        public static string Screen_10440 = "10440";
        public static string Screen_10441 = "10441";
        public static string Screen_10500 = "10500";
        public static string Screen_10510 = "10510";
        public static string Screen_10520 = "10520";
        public static string Screen_10521 = "10521";
        public static string Screen_10530 = "10530";
        public static string Screen_10531 = "10531";
        public static string Screen_10532 = "10532";
        public static string Screen_10600 = "10600";
        /// <summary>
        /// The Screen values move from the 10xxx range to 20xxx here and to 30xxx at Screen_30100.
        /// Within each range the numbers have gaps: 10217 is followed by 10220, so a number in
        /// between, such as 10218, has no field in this class.
        /// </summary>
        public static string Screen_20100 = "20100";
        public static string Screen_20101 = "20101";
        public static string Screen_20110 = "20110";
        public static string Screen_20120 = "20120";
        public static string Screen_20130 = "20130";
        public static string Screen_20200 = "20200";
        public static string Screen_20210 = "20210";
        public static string Screen_20220 = "20220";
        public static string Screen_20300 = "20300";
        public static string Screen_20310 = "20310";
        public static string Screen_20311 = "20311";
        public static string Screen_20400 = "20400";
        public static string Screen_20410 = "20410";
        public static string Screen_30100 = "30100";
        public static string Screen_30101 = "30101";
        public static string Screen_30102 = "30102";
        public static string Screen_30103 = "30103";
        /// <summary>
        /// Item values are also five-digit strings, and none of them repeats a Screen value. The
        /// closest pairs, such as Item_10101 beside Screen_10100 or Item_10601 beside Screen_10600,
        /// differ in the last digits, but nothing in the class enforces that the two groups stay
        /// distinct.
        /// </summary>
        public static string Item_10101 = "10101";
        public static string Item_10102 = "10102";
        /// <summary>
        /// Item_10209 is the only Item value whose last two digits are not 01, 02 or 03, so it
        /// breaks the pattern the other Item values follow.
        /// </summary>
        public static string Item_10209 = "10209";
        public static string Item_10301 = "10301";
        public static string Item_10401 = "10401";
        public static string Item_10501 = "10501";
        public static string Item_10601 = "10601";
        public static string Item_10602 = "10602";
        public static string Item_10701 = "10701";
        public static string Item_10801 = "10801";
        public static string Item_10802 = "10802";
        public static string Item_10803 = "10803";
        public static string Item_10901 = "10901";
        /// <summary>
        /// From here to Item_13701 every hundred has a value ending in 01, and only 12700, 12800
        /// and 13300 add a second value ending in 02 beside it.
        /// </summary>
        public static string Item_11001 = "11001";
        public static string Item_11101 = "11101";
        public static string Item_11201 = "11201";
        public static string Item_11301 = "11301";
        public static string Item_11401 = "11401";
        public static string Item_11501 = "11501";
        public static string Item_11601 = "11601";
        public static string Item_11701 = "11701";
        public static string Item_11801 = "11801";
        public static string Item_11901 = "11901";
        public static string Item_12001 = "12001";
        public static string Item_12101 = "12101";
        public static string Item_12201 = "12201";
        public static string Item_12301 = "12301";
        public static string Item_12401 = "12401";
        public static string Item_12501 = "12501";
        public static string Item_12601 = "12601";
        public static string Item_12701 = "12701";
        public static string Item_12702 = "12702";
        public static string Item_12801 = "12801";
        public static string Item_12802 = "12802";
        public static string Item_12901 = "12901";
        public static string Item_13001 = "13001";
        public static string Item_13101 = "13101";
        public static string Item_13201 = "13201";
        public static string Item_13301 = "13301";
        public static string Item_13302 = "13302";
        public static string Item_13401 = "13401";
        public static string Item_13501 = "13501";
        public static string Item_13601 = "13601";
        public static string Item_13701 = "13701";
        /// <summary>
        /// TextString values are the field suffix unchanged, including letter case.
        /// TextString_privacyPolicy holds "privacyPolicy" while TextString_text_privacypolicy0
        /// holds the lower-case "text_privacypolicy0", so the two spellings are separate keys.
        /// </summary>
        public static string TextString_back_to_before = "back_to_before";
        public static string TextString_back_to_title = "back_to_title";
        /// <summary>
        /// Each donation key from 1 to 3 has a twin with an "_ios" suffix, giving six keys. Adding
        /// a level without its twin leaves that level unpaired.
        /// </summary>
        public static string TextString_donation_1 = "donation_1";
        public static string TextString_donation_1_ios = "donation_1_ios";
        public static string TextString_donation_2 = "donation_2";
        public static string TextString_donation_2_ios = "donation_2_ios";
        public static string TextString_donation_3 = "donation_3";
        public static string TextString_donation_3_ios = "donation_3_ios";
        /// <summary>
        /// The twelve keys with the gmp_ prefix include two credit stems, gmp_credit_content_text
        /// and gmp_credit_title. The first gains _left and _right forms and the second gains a
        /// _translator form, so each variant is its own key, not a derived one.
        /// </summary>
        public static string TextString_gmp_continue = "gmp_continue";
        public static string TextString_gmp_credit_content_text = "gmp_credit_content_text";
        public static string TextString_gmp_credit_content_text_left = "gmp_credit_content_text_left";
        public static string TextString_gmp_credit_content_text_right = "gmp_credit_content_text_right";
        public static string TextString_gmp_credit_title = "gmp_credit_title";
        public static string TextString_gmp_credit_title_translator = "gmp_credit_title_translator";
        public static string TextString_gmp_donation = "gmp_donation";
        public static string TextString_gmp_howtoplay = "gmp_howtoplay";
        public static string TextString_gmp_language = "gmp_language";
        public static string TextString_gmp_mainmenu = "gmp_mainmenu";
        public static string TextString_gmp_rateus = "gmp_rateus";
        public static string TextString_gmp_walkthroughs = "gmp_walkthroughs";
        /// <summary>
        /// help_001 to help_003 use three-digit, zero-padded numbers, unlike the unpadded item and
        /// text keys. Building one of these from the number 1 therefore needs padding to "001" to
        /// match.
        /// </summary>
        public static string TextString_help_001 = "help_001";
        public static string TextString_help_002 = "help_002";
        public static string TextString_help_003 = "help_003";
        /// <summary>
        /// item_text1 to item_text9 give nine keys, and there is no item_text10 in this class.
        /// </summary>
        public static string TextString_item_text1 = "item_text1";
        public static string TextString_item_text2 = "item_text2";
        public static string TextString_item_text3 = "item_text3";
        public static string TextString_item_text4 = "item_text4";
        public static string TextString_item_text5 = "item_text5";
        public static string TextString_item_text6 = "item_text6";
        public static string TextString_item_text7 = "item_text7";
        public static string TextString_item_text8 = "item_text8";
        public static string TextString_item_text9 = "item_text9";
        /// <summary>
        /// The item keys run from item1 to item38 in text order, not number order, so item10 to
        /// item19 sit between item1 and item2. Every number from 1 to 38 appears exactly once: 1,
        /// 10 to 19, 2, 20 to 29, 3, 30 to 38, then 4 to 9.
        /// </summary>
        public static string TextString_item1 = "item1";
        public static string TextString_item10 = "item10";
        public static string TextString_item11 = "item11";
        public static string TextString_item12 = "item12";
        public static string TextString_item13 = "item13";
        public static string TextString_item14 = "item14";
        public static string TextString_item15 = "item15";
        public static string TextString_item16 = "item16";
        public static string TextString_item17 = "item17";
        public static string TextString_item18 = "item18";
        public static string TextString_item19 = "item19";
        public static string TextString_item2 = "item2";
        public static string TextString_item20 = "item20";
        public static string TextString_item21 = "item21";
        public static string TextString_item22 = "item22";
        public static string TextString_item23 = "item23";
        public static string TextString_item24 = "item24";
        public static string TextString_item25 = "item25";
        public static string TextString_item26 = "item26";
        public static string TextString_item27 = "item27";
        public static string TextString_item28 = "item28";
        public static string TextString_item29 = "item29";
        public static string TextString_item3 = "item3";
        public static string TextString_item30 = "item30";
        public static string TextString_item31 = "item31";
        public static string TextString_item32 = "item32";
        public static string TextString_item33 = "item33";
        public static string TextString_item34 = "item34";
        public static string TextString_item35 = "item35";
        public static string TextString_item36 = "item36";
        public static string TextString_item37 = "item37";
        public static string TextString_item38 = "item38";
        public static string TextString_item4 = "item4";
        public static string TextString_item5 = "item5";
        public static string TextString_item6 = "item6";
        public static string TextString_item7 = "item7";
        public static string TextString_item8 = "item8";
        public static string TextString_item9 = "item9";
        public static string TextString_no_connection = "no_connection";
        public static string TextString_normal_text = "normal_text";
        public static string TextString_privacyPolicy = "privacyPolicy";
        public static string TextString_review_title = "review_title";
        /// <summary>
        /// Each reward_hint_ key matches one Hint key further down. Remove the "reward_hint_"
        /// prefix and what remains equals a Hint value, so TextString_reward_hint_item_coin pairs
        /// with Hint_item_coin, which holds "item_coin". Both lists have 60 entries and pair one to
        /// one, but they are ordered differently, so a pair is found by value, not by position.
        /// </summary>
        public static string TextString_reward_hint_book_key = "reward_hint_book_key";
        public static string TextString_reward_hint_book_page1 = "reward_hint_book_page1";
        public static string TextString_reward_hint_box_seikai = "reward_hint_box_seikai";
        public static string TextString_reward_hint_door_drop_padlock = "reward_hint_door_drop_padlock";
        public static string TextString_reward_hint_ev_ue = "reward_hint_ev_ue";
        public static string TextString_reward_hint_husebox_key = "reward_hint_husebox_key";
        public static string TextString_reward_hint_husebox_on = "reward_hint_husebox_on";
        public static string TextString_reward_hint_item_battery = "reward_hint_item_battery";
        public static string TextString_reward_hint_item_book = "reward_hint_item_book";
        public static string TextString_reward_hint_item_box2 = "reward_hint_item_box2";
        public static string TextString_reward_hint_item_brush1 = "reward_hint_item_brush1";
        public static string TextString_reward_hint_item_brush2 = "reward_hint_item_brush2";
        public static string TextString_reward_hint_item_can = "reward_hint_item_can";
        public static string TextString_reward_hint_item_coin = "reward_hint_item_coin";
        public static string TextString_reward_hint_item_driver = "reward_hint_item_driver";
        public static string TextString_reward_hint_item_driver_saki = "reward_hint_item_driver_saki";
        public static string TextString_reward_hint_item_handle = "reward_hint_item_handle";
        public static string TextString_reward_hint_item_hari = "reward_hint_item_hari";
        public static string TextString_reward_hint_item_himo = "reward_hint_item_himo";
        public static string TextString_reward_hint_item_huse2 = "reward_hint_item_huse2";
        public static string TextString_reward_hint_item_huse3 = "reward_hint_item_huse3";
        public static string TextString_reward_hint_item_iron_plate = "reward_hint_item_iron_plate";
        public static string TextString_reward_hint_item_ironbar = "reward_hint_item_ironbar";
        public static string TextString_reward_hint_item_ironbar_sasu = "reward_hint_item_ironbar_sasu";
        public static string TextString_reward_hint_item_key1 = "reward_hint_item_key1";
        public static string TextString_reward_hint_item_key2 = "reward_hint_item_key2";
        public static string TextString_reward_hint_item_key3 = "reward_hint_item_key3";
        public static string TextString_reward_hint_item_key4 = "reward_hint_item_key4";
        public static string TextString_reward_hint_item_kusya_memo = "reward_hint_item_kusya_memo";
        public static string TextString_reward_hint_item_memo = "reward_hint_item_memo";
        public static string TextString_reward_hint_item_nankin = "reward_hint_item_nankin";
        public static string TextString_reward_hint_item_nankinjou = "reward_hint_item_nankinjou";
        public static string TextString_reward_hint_item_newspaper = "reward_hint_item_newspaper";
        public static string TextString_reward_hint_item_page1 = "reward_hint_item_page1";
        public static string TextString_reward_hint_item_page2 = "reward_hint_item_page2";
        public static string TextString_reward_hint_item_scope_himo = "reward_hint_item_scope_himo";
        public static string TextString_reward_hint_item_tube1 = "reward_hint_item_tube1";
        public static string TextString_reward_hint_item_tube2 = "reward_hint_item_tube2";
        public static string TextString_reward_hint_item_tube3 = "reward_hint_item_tube3";
        public static string TextString_reward_hint_item_tubebox = "reward_hint_item_tubebox";
        public static string TextString_reward_hint_last_box = "reward_hint_last_box";
        public static string TextString_reward_hint_light_key = "reward_hint_light_key";
        public static string TextString_reward_hint_main_a_door_key = "reward_hint_main_a_door_key";
        public static string TextString_reward_hint_main_a_ue_wall = "reward_hint_main_a_ue_wall";
        public static string TextString_reward_hint_main_a_woodbox_key = "reward_hint_main_a_woodbox_key";
        public static string TextString_reward_hint_main_a_woodbox_key_huta = "reward_hint_main_a_woodbox_key_huta";
        public static string TextString_reward_hint_main_b_left_key = "reward_hint_main_b_left_key";
        public static string TextString_reward_hint_main_c_crank_handle = "reward_hint_main_c_crank_handle";
        public static string TextString_reward_hint_main_c_ev_wall = "reward_hint_main_c_ev_wall";
        public static string TextString_reward_hint_main_d_desk_totte = "reward_hint_main_d_desk_totte";
        public static string TextString_reward_hint_main_d_stove = "reward_hint_main_d_stove";
        public static string TextString_reward_hint_nankinjou_tukeru = "reward_hint_nankinjou_tukeru";
        public static string TextString_reward_hint_picture_bolt = "reward_hint_picture_bolt";
        public static string TextString_reward_hint_rimokon_battery = "reward_hint_rimokon_battery";
        public static string TextString_reward_hint_sita_ice = "reward_hint_sita_ice";
        public static string TextString_reward_hint_ue_c_box = "reward_hint_ue_c_box";
        public static string TextString_reward_hint_ue_c_wall_chain = "reward_hint_ue_c_wall_chain";
        public static string TextString_reward_hint_ue_c_wall_iketa = "reward_hint_ue_c_wall_iketa";
        public static string TextString_reward_hint_vise_mawasu = "reward_hint_vise_mawasu";
        public static string TextString_reward_hint_wallbox_to_nikai = "reward_hint_wallbox_to_nikai";
        /// <summary>
        /// reward_table_view begins with reward_ but not reward_hint_, so it sits outside the
        /// one-to-one pairing with the Hint keys.
        /// </summary>
        public static string TextString_reward_table_view = "reward_table_view";
        public static string TextString_text_donate = "text_donate";
        public static string TextString_text_donate1 = "text_donate1";
        public static string TextString_text_no = "text_no";
        public static string TextString_text_other = "text_other";
        public static string TextString_text_other2 = "text_other2";
        public static string TextString_text_privacypolicy_cancel = "text_privacypolicy_cancel";
        public static string TextString_text_privacypolicy_change_alert = "text_privacypolicy_change_alert";
        /// <summary>
        /// text_privacypolicy0 to text_privacypolicy7 give eight numbered keys starting at 0. By
        /// contrast, the text_true group has an unnumbered text_true followed by text_true1 to
        /// text_true3.
        /// </summary>
        public static string TextString_text_privacypolicy0 = "text_privacypolicy0";
        public static string TextString_text_privacypolicy1 = "text_privacypolicy1";
        public static string TextString_text_privacypolicy2 = "text_privacypolicy2";
        public static string TextString_text_privacypolicy3 = "text_privacypolicy3";
        public static string TextString_text_privacypolicy4 = "text_privacypolicy4";
        public static string TextString_text_privacypolicy5 = "text_privacypolicy5";
        public static string TextString_text_privacypolicy6 = "text_privacypolicy6";
        public static string TextString_text_privacypolicy7 = "text_privacypolicy7";
        public static string TextString_text_true = "text_true";
        public static string TextString_text_true1 = "text_true1";
        public static string TextString_text_true2 = "text_true2";
        public static string TextString_text_true3 = "text_true3";
        public static string TextString_text_twitter = "text_twitter";
        public static string TextString_text_yes = "text_yes";
        /// <summary>
        /// text1 to text16 are also in text order, so text10 to text16 come straight after text1
        /// and text2 follows them. All sixteen numbers are present.
        /// </summary>
        public static string TextString_text1 = "text1";
        public static string TextString_text10 = "text10";
        public static string TextString_text11 = "text11";
        public static string TextString_text12 = "text12";
        public static string TextString_text13 = "text13";
        public static string TextString_text14 = "text14";
        public static string TextString_text15 = "text15";
        public static string TextString_text16 = "text16";
        public static string TextString_text2 = "text2";
        public static string TextString_text3 = "text3";
        public static string TextString_text4 = "text4";
        public static string TextString_text5 = "text5";
        public static string TextString_text6 = "text6";
        public static string TextString_text7 = "text7";
        public static string TextString_text8 = "text8";
        public static string TextString_text9 = "text9";
        public static string TextString_tutorial = "tutorial";
        /// <summary>
        /// The User group holds a single key, "1", and its field name takes its digit from that
        /// value, as the other groups do.
        /// </summary>
        public static string User_1 = "1";
        /// <summary>
        /// The Hint list is in a different order from the TextString keys: item_key1 comes first
        /// here and item_coin last. A new Hint key needs a matching reward_hint_ TextString key to
        /// keep the one-to-one pairing intact.
        /// </summary>
        public static string Hint_item_key1 = "item_key1";
        public static string Hint_husebox_key = "husebox_key";
        public static string Hint_item_battery = "item_battery";
        public static string Hint_item_scope_himo = "item_scope_himo";
        public static string Hint_main_a_ue_wall = "main_a_ue_wall";
        public static string Hint_main_b_left_key = "main_b_left_key";
        public static string Hint_rimokon_battery = "rimokon_battery";
        public static string Hint_item_huse3 = "item_huse3";
        public static string Hint_item_huse2 = "item_huse2";
        public static string Hint_husebox_on = "husebox_on";
        public static string Hint_ev_ue = "ev_ue";
        public static string Hint_item_driver_saki = "item_driver_saki";
        public static string Hint_vise_mawasu = "vise_mawasu";
        public static string Hint_light_key = "light_key";
        public static string Hint_item_memo = "item_memo";
        public static string Hint_door_drop_padlock = "door_drop_padlock";
        public static string Hint_item_can = "item_can";
        public static string Hint_sita_ice = "sita_ice";
        public static string Hint_item_driver = "item_driver";
        public static string Hint_item_hari = "item_hari";
        public static string Hint_item_himo = "item_himo";
        public static string Hint_item_handle = "item_handle";
        public static string Hint_main_d_desk_totte = "main_d_desk_totte";
        public static string Hint_item_newspaper = "item_newspaper";
        public static string Hint_main_d_stove = "main_d_stove";
        public static string Hint_ue_c_box = "ue_c_box";
        public static string Hint_item_tubebox = "item_tubebox";
        public static string Hint_main_c_ev_wall = "main_c_ev_wall";
        public static string Hint_item_key2 = "item_key2";
        public static string Hint_main_a_woodbox_key_huta = "main_a_woodbox_key_huta";
        public static string Hint_main_a_woodbox_key = "main_a_woodbox_key";
        public static string Hint_item_ironbar = "item_ironbar";
        public static string Hint_item_ironbar_sasu = "item_ironbar_sasu";
        public static string Hint_item_key3 = "item_key3";
        public static string Hint_item_kusya_memo = "item_kusya_memo";
        public static string Hint_item_tube1 = "item_tube1";
        public static string Hint_item_tube2 = "item_tube2";
        public static string Hint_item_tube3 = "item_tube3";
        public static string Hint_box_seikai = "box_seikai";
        public static string Hint_item_brush1 = "item_brush1";
        public static string Hint_item_box2 = "item_box2";
        public static string Hint_item_brush2 = "item_brush2";
        public static string Hint_book_key = "book_key";
        public static string Hint_item_book = "item_book";
        public static string Hint_item_key4 = "item_key4";
        public static string Hint_main_a_door_key = "main_a_door_key";
        public static string Hint_item_nankinjou = "item_nankinjou";
        public static string Hint_item_nankin = "item_nankin";
        public static string Hint_item_iron_plate = "item_iron_plate";
        public static string Hint_item_page1 = "item_page1";
        /// <summary>
        /// book_page1 and item_page1 are separate Hint keys, and each has its own reward_hint_ text
        /// key, so neither can stand in for the other.
        /// </summary>
        public static string Hint_book_page1 = "book_page1";
        public static string Hint_ue_c_wall_iketa = "ue_c_wall_iketa";
        public static string Hint_ue_c_wall_chain = "ue_c_wall_chain";
        public static string Hint_nankinjou_tukeru = "nankinjou_tukeru";
        public static string Hint_wallbox_to_nikai = "wallbox_to_nikai";
        public static string Hint_item_page2 = "item_page2";
        public static string Hint_last_box = "last_box";
        public static string Hint_picture_bolt = "picture_bolt";
        public static string Hint_main_c_crank_handle = "main_c_crank_handle";
        public static string Hint_item_coin = "item_coin";
        /// <summary>
        /// HintMeta holds one key, "None", which is the only value in this class that starts with a
        /// capital letter. Ordinary string equality in C# is case-sensitive, so "none" would not
        /// match it.
        /// </summary>
        public static string HintMeta_None = "None";

    }
}
