#pragma warning disable 1591

namespace SplitTheBill.Android
{
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public class Drawable
		{
			// aapt resource value: 0x7f020006
			public const int @abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			// aapt resource value: 0x7f020007
			public const int @abc_action_bar_item_background_material = 2131165191;
			
			// aapt resource value: 0x7f020008
			public const int @abc_btn_borderless_material = 2131165192;
			
			// aapt resource value: 0x7f020009
			public const int @abc_btn_check_material = 2131165193;
			
			// aapt resource value: 0x7f02000a
			public const int @abc_btn_check_material_anim = 2131165194;
			
			// aapt resource value: 0x7f02000b
			public const int @abc_btn_check_to_on_mtrl_000 = 2131165195;
			
			// aapt resource value: 0x7f02000c
			public const int @abc_btn_check_to_on_mtrl_015 = 2131165196;
			
			// aapt resource value: 0x7f02000d
			public const int @abc_btn_colored_material = 2131165197;
			
			// aapt resource value: 0x7f02000e
			public const int @abc_btn_default_mtrl_shape = 2131165198;
			
			// aapt resource value: 0x7f02000f
			public const int @abc_btn_radio_material = 2131165199;
			
			// aapt resource value: 0x7f020010
			public const int @abc_btn_radio_material_anim = 2131165200;
			
			// aapt resource value: 0x7f020011
			public const int @abc_btn_radio_to_on_mtrl_000 = 2131165201;
			
			// aapt resource value: 0x7f020012
			public const int @abc_btn_radio_to_on_mtrl_015 = 2131165202;
			
			// aapt resource value: 0x7f020013
			public const int @abc_btn_switch_to_on_mtrl_00001 = 2131165203;
			
			// aapt resource value: 0x7f020014
			public const int @abc_btn_switch_to_on_mtrl_00012 = 2131165204;
			
			// aapt resource value: 0x7f020015
			public const int @abc_cab_background_internal_bg = 2131165205;
			
			// aapt resource value: 0x7f020016
			public const int @abc_cab_background_top_material = 2131165206;
			
			// aapt resource value: 0x7f020017
			public const int @abc_cab_background_top_mtrl_alpha = 2131165207;
			
			// aapt resource value: 0x7f020018
			public const int @abc_control_background_material = 2131165208;
			
			// aapt resource value: 0x7f020019
			public const int @abc_dialog_material_background = 2131165209;
			
			// aapt resource value: 0x7f02001a
			public const int @abc_edit_text_material = 2131165210;
			
			// aapt resource value: 0x7f02001b
			public const int @abc_ic_ab_back_material = 2131165211;
			
			// aapt resource value: 0x7f02001c
			public const int @abc_ic_arrow_drop_right_black_24dp = 2131165212;
			
			// aapt resource value: 0x7f02001d
			public const int @abc_ic_clear_material = 2131165213;
			
			// aapt resource value: 0x7f02001e
			public const int @abc_ic_commit_search_api_mtrl_alpha = 2131165214;
			
			// aapt resource value: 0x7f02001f
			public const int @abc_ic_go_search_api_material = 2131165215;
			
			// aapt resource value: 0x7f020020
			public const int @abc_ic_menu_copy_mtrl_am_alpha = 2131165216;
			
			// aapt resource value: 0x7f020021
			public const int @abc_ic_menu_cut_mtrl_alpha = 2131165217;
			
			// aapt resource value: 0x7f020022
			public const int @abc_ic_menu_overflow_material = 2131165218;
			
			// aapt resource value: 0x7f020023
			public const int @abc_ic_menu_paste_mtrl_am_alpha = 2131165219;
			
			// aapt resource value: 0x7f020024
			public const int @abc_ic_menu_selectall_mtrl_alpha = 2131165220;
			
			// aapt resource value: 0x7f020025
			public const int @abc_ic_menu_share_mtrl_alpha = 2131165221;
			
			// aapt resource value: 0x7f020026
			public const int @abc_ic_search_api_material = 2131165222;
			
			// aapt resource value: 0x7f020027
			public const int @abc_ic_star_black_16dp = 2131165223;
			
			// aapt resource value: 0x7f020028
			public const int @abc_ic_star_black_36dp = 2131165224;
			
			// aapt resource value: 0x7f020029
			public const int @abc_ic_star_black_48dp = 2131165225;
			
			// aapt resource value: 0x7f02002a
			public const int @abc_ic_star_half_black_16dp = 2131165226;
			
			// aapt resource value: 0x7f02002b
			public const int @abc_ic_star_half_black_36dp = 2131165227;
			
			// aapt resource value: 0x7f02002c
			public const int @abc_ic_star_half_black_48dp = 2131165228;
			
			// aapt resource value: 0x7f02002d
			public const int @abc_ic_voice_search_api_material = 2131165229;
			
			// aapt resource value: 0x7f02002e
			public const int @abc_item_background_holo_dark = 2131165230;
			
			// aapt resource value: 0x7f02002f
			public const int @abc_item_background_holo_light = 2131165231;
			
			// aapt resource value: 0x7f020030
			public const int @abc_list_divider_material = 2131165232;
			
			// aapt resource value: 0x7f020031
			public const int @abc_list_divider_mtrl_alpha = 2131165233;
			
			// aapt resource value: 0x7f020032
			public const int @abc_list_focused_holo = 2131165234;
			
			// aapt resource value: 0x7f020033
			public const int @abc_list_longpressed_holo = 2131165235;
			
			// aapt resource value: 0x7f020034
			public const int @abc_list_pressed_holo_dark = 2131165236;
			
			// aapt resource value: 0x7f020035
			public const int @abc_list_pressed_holo_light = 2131165237;
			
			// aapt resource value: 0x7f020036
			public const int @abc_list_selector_background_transition_holo_dark = 2131165238;
			
			// aapt resource value: 0x7f020037
			public const int @abc_list_selector_background_transition_holo_light = 2131165239;
			
			// aapt resource value: 0x7f020038
			public const int @abc_list_selector_disabled_holo_dark = 2131165240;
			
			// aapt resource value: 0x7f020039
			public const int @abc_list_selector_disabled_holo_light = 2131165241;
			
			// aapt resource value: 0x7f02003a
			public const int @abc_list_selector_holo_dark = 2131165242;
			
			// aapt resource value: 0x7f02003b
			public const int @abc_list_selector_holo_light = 2131165243;
			
			// aapt resource value: 0x7f02003c
			public const int @abc_menu_hardkey_panel_mtrl_mult = 2131165244;
			
			// aapt resource value: 0x7f02003d
			public const int @abc_popup_background_mtrl_mult = 2131165245;
			
			// aapt resource value: 0x7f02003e
			public const int @abc_ratingbar_indicator_material = 2131165246;
			
			// aapt resource value: 0x7f02003f
			public const int @abc_ratingbar_material = 2131165247;
			
			// aapt resource value: 0x7f020040
			public const int @abc_ratingbar_small_material = 2131165248;
			
			// aapt resource value: 0x7f020041
			public const int @abc_scrubber_control_off_mtrl_alpha = 2131165249;
			
			// aapt resource value: 0x7f020042
			public const int @abc_scrubber_control_to_pressed_mtrl_000 = 2131165250;
			
			// aapt resource value: 0x7f020043
			public const int @abc_scrubber_control_to_pressed_mtrl_005 = 2131165251;
			
			// aapt resource value: 0x7f020044
			public const int @abc_scrubber_primary_mtrl_alpha = 2131165252;
			
			// aapt resource value: 0x7f020045
			public const int @abc_scrubber_track_mtrl_alpha = 2131165253;
			
			// aapt resource value: 0x7f020046
			public const int @abc_seekbar_thumb_material = 2131165254;
			
			// aapt resource value: 0x7f020047
			public const int @abc_seekbar_tick_mark_material = 2131165255;
			
			// aapt resource value: 0x7f020048
			public const int @abc_seekbar_track_material = 2131165256;
			
			// aapt resource value: 0x7f020049
			public const int @abc_spinner_mtrl_am_alpha = 2131165257;
			
			// aapt resource value: 0x7f02004a
			public const int @abc_spinner_textfield_background_material = 2131165258;
			
			// aapt resource value: 0x7f02004b
			public const int @abc_switch_thumb_material = 2131165259;
			
			// aapt resource value: 0x7f02004c
			public const int @abc_switch_track_mtrl_alpha = 2131165260;
			
			// aapt resource value: 0x7f02004d
			public const int @abc_tab_indicator_material = 2131165261;
			
			// aapt resource value: 0x7f02004e
			public const int @abc_tab_indicator_mtrl_alpha = 2131165262;
			
			// aapt resource value: 0x7f02004f
			public const int @abc_text_cursor_material = 2131165263;
			
			// aapt resource value: 0x7f020050
			public const int @abc_text_select_handle_left_mtrl_dark = 2131165264;
			
			// aapt resource value: 0x7f020051
			public const int @abc_text_select_handle_left_mtrl_light = 2131165265;
			
			// aapt resource value: 0x7f020052
			public const int @abc_text_select_handle_middle_mtrl_dark = 2131165266;
			
			// aapt resource value: 0x7f020053
			public const int @abc_text_select_handle_middle_mtrl_light = 2131165267;
			
			// aapt resource value: 0x7f020054
			public const int @abc_text_select_handle_right_mtrl_dark = 2131165268;
			
			// aapt resource value: 0x7f020055
			public const int @abc_text_select_handle_right_mtrl_light = 2131165269;
			
			// aapt resource value: 0x7f020056
			public const int @abc_textfield_activated_mtrl_alpha = 2131165270;
			
			// aapt resource value: 0x7f020057
			public const int @abc_textfield_default_mtrl_alpha = 2131165271;
			
			// aapt resource value: 0x7f020058
			public const int @abc_textfield_search_activated_mtrl_alpha = 2131165272;
			
			// aapt resource value: 0x7f020059
			public const int @abc_textfield_search_default_mtrl_alpha = 2131165273;
			
			// aapt resource value: 0x7f02005a
			public const int @abc_textfield_search_material = 2131165274;
			
			// aapt resource value: 0x7f02005b
			public const int @abc_vector_test = 2131165275;
			
			// aapt resource value: 0x7f02005c
			public const int @add = 2131165276;
			
			// aapt resource value: 0x7f02005d
			public const int @avd_hide_password = 2131165277;
			
			// aapt resource value: 0x7f02005e
			public const int @avd_show_password = 2131165278;
			
			// aapt resource value: 0x7f02005f
			public const int @back = 2131165279;
			
			// aapt resource value: 0x7f020060
			public const int @btn_checkbox_checked_mtrl = 2131165280;
			
			// aapt resource value: 0x7f020061
			public const int @btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165281;
			
			// aapt resource value: 0x7f020062
			public const int @btn_checkbox_unchecked_mtrl = 2131165282;
			
			// aapt resource value: 0x7f020063
			public const int @btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165283;
			
			// aapt resource value: 0x7f020064
			public const int @btn_radio_off_mtrl = 2131165284;
			
			// aapt resource value: 0x7f020065
			public const int @btn_radio_off_to_on_mtrl_animation = 2131165285;
			
			// aapt resource value: 0x7f020066
			public const int @btn_radio_on_mtrl = 2131165286;
			
			// aapt resource value: 0x7f020067
			public const int @btn_radio_on_to_off_mtrl_animation = 2131165287;
			
			// aapt resource value: 0x7f020068
			public const int @delete = 2131165288;
			
			// aapt resource value: 0x7f020069
			public const int @design_bottom_navigation_item_background = 2131165289;
			
			// aapt resource value: 0x7f02006a
			public const int @design_fab_background = 2131165290;
			
			// aapt resource value: 0x7f02006b
			public const int @design_ic_visibility = 2131165291;
			
			// aapt resource value: 0x7f02006c
			public const int @design_ic_visibility_off = 2131165292;
			
			// aapt resource value: 0x7f02006d
			public const int @design_password_eye = 2131165293;
			
			// aapt resource value: 0x7f02006e
			public const int @design_snackbar_background = 2131165294;
			
			// aapt resource value: 0x7f02006f
			public const int @dots = 2131165295;
			
			// aapt resource value: 0x7f020070
			public const int @error = 2131165296;
			
			// aapt resource value: 0x7f020071
			public const int @help = 2131165297;
			
			// aapt resource value: 0x7f020072
			public const int @ic_audiotrack_dark = 2131165298;
			
			// aapt resource value: 0x7f020073
			public const int @ic_audiotrack_light = 2131165299;
			
			// aapt resource value: 0x7f020074
			public const int @ic_checked_checkbox = 2131165300;
			
			// aapt resource value: 0x7f020075
			public const int @ic_dialog_close_dark = 2131165301;
			
			// aapt resource value: 0x7f020076
			public const int @ic_dialog_close_light = 2131165302;
			
			// aapt resource value: 0x7f020077
			public const int @ic_group_collapse_00 = 2131165303;
			
			// aapt resource value: 0x7f020078
			public const int @ic_group_collapse_01 = 2131165304;
			
			// aapt resource value: 0x7f020079
			public const int @ic_group_collapse_02 = 2131165305;
			
			// aapt resource value: 0x7f02007a
			public const int @ic_group_collapse_03 = 2131165306;
			
			// aapt resource value: 0x7f02007b
			public const int @ic_group_collapse_04 = 2131165307;
			
			// aapt resource value: 0x7f02007c
			public const int @ic_group_collapse_05 = 2131165308;
			
			// aapt resource value: 0x7f02007d
			public const int @ic_group_collapse_06 = 2131165309;
			
			// aapt resource value: 0x7f02007e
			public const int @ic_group_collapse_07 = 2131165310;
			
			// aapt resource value: 0x7f02007f
			public const int @ic_group_collapse_08 = 2131165311;
			
			// aapt resource value: 0x7f020080
			public const int @ic_group_collapse_09 = 2131165312;
			
			// aapt resource value: 0x7f020081
			public const int @ic_group_collapse_10 = 2131165313;
			
			// aapt resource value: 0x7f020082
			public const int @ic_group_collapse_11 = 2131165314;
			
			// aapt resource value: 0x7f020083
			public const int @ic_group_collapse_12 = 2131165315;
			
			// aapt resource value: 0x7f020084
			public const int @ic_group_collapse_13 = 2131165316;
			
			// aapt resource value: 0x7f020085
			public const int @ic_group_collapse_14 = 2131165317;
			
			// aapt resource value: 0x7f020086
			public const int @ic_group_collapse_15 = 2131165318;
			
			// aapt resource value: 0x7f020087
			public const int @ic_group_expand_00 = 2131165319;
			
			// aapt resource value: 0x7f020088
			public const int @ic_group_expand_01 = 2131165320;
			
			// aapt resource value: 0x7f020089
			public const int @ic_group_expand_02 = 2131165321;
			
			// aapt resource value: 0x7f02008a
			public const int @ic_group_expand_03 = 2131165322;
			
			// aapt resource value: 0x7f02008b
			public const int @ic_group_expand_04 = 2131165323;
			
			// aapt resource value: 0x7f02008c
			public const int @ic_group_expand_05 = 2131165324;
			
			// aapt resource value: 0x7f02008d
			public const int @ic_group_expand_06 = 2131165325;
			
			// aapt resource value: 0x7f02008e
			public const int @ic_group_expand_07 = 2131165326;
			
			// aapt resource value: 0x7f02008f
			public const int @ic_group_expand_08 = 2131165327;
			
			// aapt resource value: 0x7f020090
			public const int @ic_group_expand_09 = 2131165328;
			
			// aapt resource value: 0x7f020091
			public const int @ic_group_expand_10 = 2131165329;
			
			// aapt resource value: 0x7f020092
			public const int @ic_group_expand_11 = 2131165330;
			
			// aapt resource value: 0x7f020093
			public const int @ic_group_expand_12 = 2131165331;
			
			// aapt resource value: 0x7f020094
			public const int @ic_group_expand_13 = 2131165332;
			
			// aapt resource value: 0x7f020095
			public const int @ic_group_expand_14 = 2131165333;
			
			// aapt resource value: 0x7f020096
			public const int @ic_group_expand_15 = 2131165334;
			
			// aapt resource value: 0x7f020097
			public const int @ic_media_pause_dark = 2131165335;
			
			// aapt resource value: 0x7f020098
			public const int @ic_media_pause_light = 2131165336;
			
			// aapt resource value: 0x7f020099
			public const int @ic_media_play_dark = 2131165337;
			
			// aapt resource value: 0x7f02009a
			public const int @ic_media_play_light = 2131165338;
			
			// aapt resource value: 0x7f02009b
			public const int @ic_media_stop_dark = 2131165339;
			
			// aapt resource value: 0x7f02009c
			public const int @ic_media_stop_light = 2131165340;
			
			// aapt resource value: 0x7f02009d
			public const int @ic_mr_button_connected_00_dark = 2131165341;
			
			// aapt resource value: 0x7f02009e
			public const int @ic_mr_button_connected_00_light = 2131165342;
			
			// aapt resource value: 0x7f02009f
			public const int @ic_mr_button_connected_01_dark = 2131165343;
			
			// aapt resource value: 0x7f0200a0
			public const int @ic_mr_button_connected_01_light = 2131165344;
			
			// aapt resource value: 0x7f0200a1
			public const int @ic_mr_button_connected_02_dark = 2131165345;
			
			// aapt resource value: 0x7f0200a2
			public const int @ic_mr_button_connected_02_light = 2131165346;
			
			// aapt resource value: 0x7f0200a3
			public const int @ic_mr_button_connected_03_dark = 2131165347;
			
			// aapt resource value: 0x7f0200a4
			public const int @ic_mr_button_connected_03_light = 2131165348;
			
			// aapt resource value: 0x7f0200a5
			public const int @ic_mr_button_connected_04_dark = 2131165349;
			
			// aapt resource value: 0x7f0200a6
			public const int @ic_mr_button_connected_04_light = 2131165350;
			
			// aapt resource value: 0x7f0200a7
			public const int @ic_mr_button_connected_05_dark = 2131165351;
			
			// aapt resource value: 0x7f0200a8
			public const int @ic_mr_button_connected_05_light = 2131165352;
			
			// aapt resource value: 0x7f0200a9
			public const int @ic_mr_button_connected_06_dark = 2131165353;
			
			// aapt resource value: 0x7f0200aa
			public const int @ic_mr_button_connected_06_light = 2131165354;
			
			// aapt resource value: 0x7f0200ab
			public const int @ic_mr_button_connected_07_dark = 2131165355;
			
			// aapt resource value: 0x7f0200ac
			public const int @ic_mr_button_connected_07_light = 2131165356;
			
			// aapt resource value: 0x7f0200ad
			public const int @ic_mr_button_connected_08_dark = 2131165357;
			
			// aapt resource value: 0x7f0200ae
			public const int @ic_mr_button_connected_08_light = 2131165358;
			
			// aapt resource value: 0x7f0200af
			public const int @ic_mr_button_connected_09_dark = 2131165359;
			
			// aapt resource value: 0x7f0200b0
			public const int @ic_mr_button_connected_09_light = 2131165360;
			
			// aapt resource value: 0x7f0200b1
			public const int @ic_mr_button_connected_10_dark = 2131165361;
			
			// aapt resource value: 0x7f0200b2
			public const int @ic_mr_button_connected_10_light = 2131165362;
			
			// aapt resource value: 0x7f0200b3
			public const int @ic_mr_button_connected_11_dark = 2131165363;
			
			// aapt resource value: 0x7f0200b4
			public const int @ic_mr_button_connected_11_light = 2131165364;
			
			// aapt resource value: 0x7f0200b5
			public const int @ic_mr_button_connected_12_dark = 2131165365;
			
			// aapt resource value: 0x7f0200b6
			public const int @ic_mr_button_connected_12_light = 2131165366;
			
			// aapt resource value: 0x7f0200b7
			public const int @ic_mr_button_connected_13_dark = 2131165367;
			
			// aapt resource value: 0x7f0200b8
			public const int @ic_mr_button_connected_13_light = 2131165368;
			
			// aapt resource value: 0x7f0200b9
			public const int @ic_mr_button_connected_14_dark = 2131165369;
			
			// aapt resource value: 0x7f0200ba
			public const int @ic_mr_button_connected_14_light = 2131165370;
			
			// aapt resource value: 0x7f0200bb
			public const int @ic_mr_button_connected_15_dark = 2131165371;
			
			// aapt resource value: 0x7f0200bc
			public const int @ic_mr_button_connected_15_light = 2131165372;
			
			// aapt resource value: 0x7f0200bd
			public const int @ic_mr_button_connected_16_dark = 2131165373;
			
			// aapt resource value: 0x7f0200be
			public const int @ic_mr_button_connected_16_light = 2131165374;
			
			// aapt resource value: 0x7f0200bf
			public const int @ic_mr_button_connected_17_dark = 2131165375;
			
			// aapt resource value: 0x7f0200c0
			public const int @ic_mr_button_connected_17_light = 2131165376;
			
			// aapt resource value: 0x7f0200c1
			public const int @ic_mr_button_connected_18_dark = 2131165377;
			
			// aapt resource value: 0x7f0200c2
			public const int @ic_mr_button_connected_18_light = 2131165378;
			
			// aapt resource value: 0x7f0200c3
			public const int @ic_mr_button_connected_19_dark = 2131165379;
			
			// aapt resource value: 0x7f0200c4
			public const int @ic_mr_button_connected_19_light = 2131165380;
			
			// aapt resource value: 0x7f0200c5
			public const int @ic_mr_button_connected_20_dark = 2131165381;
			
			// aapt resource value: 0x7f0200c6
			public const int @ic_mr_button_connected_20_light = 2131165382;
			
			// aapt resource value: 0x7f0200c7
			public const int @ic_mr_button_connected_21_dark = 2131165383;
			
			// aapt resource value: 0x7f0200c8
			public const int @ic_mr_button_connected_21_light = 2131165384;
			
			// aapt resource value: 0x7f0200c9
			public const int @ic_mr_button_connected_22_dark = 2131165385;
			
			// aapt resource value: 0x7f0200ca
			public const int @ic_mr_button_connected_22_light = 2131165386;
			
			// aapt resource value: 0x7f0200cb
			public const int @ic_mr_button_connected_23_dark = 2131165387;
			
			// aapt resource value: 0x7f0200cc
			public const int @ic_mr_button_connected_23_light = 2131165388;
			
			// aapt resource value: 0x7f0200cd
			public const int @ic_mr_button_connected_24_dark = 2131165389;
			
			// aapt resource value: 0x7f0200ce
			public const int @ic_mr_button_connected_24_light = 2131165390;
			
			// aapt resource value: 0x7f0200cf
			public const int @ic_mr_button_connected_25_dark = 2131165391;
			
			// aapt resource value: 0x7f0200d0
			public const int @ic_mr_button_connected_25_light = 2131165392;
			
			// aapt resource value: 0x7f0200d1
			public const int @ic_mr_button_connected_26_dark = 2131165393;
			
			// aapt resource value: 0x7f0200d2
			public const int @ic_mr_button_connected_26_light = 2131165394;
			
			// aapt resource value: 0x7f0200d3
			public const int @ic_mr_button_connected_27_dark = 2131165395;
			
			// aapt resource value: 0x7f0200d4
			public const int @ic_mr_button_connected_27_light = 2131165396;
			
			// aapt resource value: 0x7f0200d5
			public const int @ic_mr_button_connected_28_dark = 2131165397;
			
			// aapt resource value: 0x7f0200d6
			public const int @ic_mr_button_connected_28_light = 2131165398;
			
			// aapt resource value: 0x7f0200d7
			public const int @ic_mr_button_connected_29_dark = 2131165399;
			
			// aapt resource value: 0x7f0200d8
			public const int @ic_mr_button_connected_29_light = 2131165400;
			
			// aapt resource value: 0x7f0200d9
			public const int @ic_mr_button_connected_30_dark = 2131165401;
			
			// aapt resource value: 0x7f0200da
			public const int @ic_mr_button_connected_30_light = 2131165402;
			
			// aapt resource value: 0x7f0200db
			public const int @ic_mr_button_connecting_00_dark = 2131165403;
			
			// aapt resource value: 0x7f0200dc
			public const int @ic_mr_button_connecting_00_light = 2131165404;
			
			// aapt resource value: 0x7f0200dd
			public const int @ic_mr_button_connecting_01_dark = 2131165405;
			
			// aapt resource value: 0x7f0200de
			public const int @ic_mr_button_connecting_01_light = 2131165406;
			
			// aapt resource value: 0x7f0200df
			public const int @ic_mr_button_connecting_02_dark = 2131165407;
			
			// aapt resource value: 0x7f0200e0
			public const int @ic_mr_button_connecting_02_light = 2131165408;
			
			// aapt resource value: 0x7f0200e1
			public const int @ic_mr_button_connecting_03_dark = 2131165409;
			
			// aapt resource value: 0x7f0200e2
			public const int @ic_mr_button_connecting_03_light = 2131165410;
			
			// aapt resource value: 0x7f0200e3
			public const int @ic_mr_button_connecting_04_dark = 2131165411;
			
			// aapt resource value: 0x7f0200e4
			public const int @ic_mr_button_connecting_04_light = 2131165412;
			
			// aapt resource value: 0x7f0200e5
			public const int @ic_mr_button_connecting_05_dark = 2131165413;
			
			// aapt resource value: 0x7f0200e6
			public const int @ic_mr_button_connecting_05_light = 2131165414;
			
			// aapt resource value: 0x7f0200e7
			public const int @ic_mr_button_connecting_06_dark = 2131165415;
			
			// aapt resource value: 0x7f0200e8
			public const int @ic_mr_button_connecting_06_light = 2131165416;
			
			// aapt resource value: 0x7f0200e9
			public const int @ic_mr_button_connecting_07_dark = 2131165417;
			
			// aapt resource value: 0x7f0200ea
			public const int @ic_mr_button_connecting_07_light = 2131165418;
			
			// aapt resource value: 0x7f0200eb
			public const int @ic_mr_button_connecting_08_dark = 2131165419;
			
			// aapt resource value: 0x7f0200ec
			public const int @ic_mr_button_connecting_08_light = 2131165420;
			
			// aapt resource value: 0x7f0200ed
			public const int @ic_mr_button_connecting_09_dark = 2131165421;
			
			// aapt resource value: 0x7f0200ee
			public const int @ic_mr_button_connecting_09_light = 2131165422;
			
			// aapt resource value: 0x7f0200ef
			public const int @ic_mr_button_connecting_10_dark = 2131165423;
			
			// aapt resource value: 0x7f0200f0
			public const int @ic_mr_button_connecting_10_light = 2131165424;
			
			// aapt resource value: 0x7f0200f1
			public const int @ic_mr_button_connecting_11_dark = 2131165425;
			
			// aapt resource value: 0x7f0200f2
			public const int @ic_mr_button_connecting_11_light = 2131165426;
			
			// aapt resource value: 0x7f0200f3
			public const int @ic_mr_button_connecting_12_dark = 2131165427;
			
			// aapt resource value: 0x7f0200f4
			public const int @ic_mr_button_connecting_12_light = 2131165428;
			
			// aapt resource value: 0x7f0200f5
			public const int @ic_mr_button_connecting_13_dark = 2131165429;
			
			// aapt resource value: 0x7f0200f6
			public const int @ic_mr_button_connecting_13_light = 2131165430;
			
			// aapt resource value: 0x7f0200f7
			public const int @ic_mr_button_connecting_14_dark = 2131165431;
			
			// aapt resource value: 0x7f0200f8
			public const int @ic_mr_button_connecting_14_light = 2131165432;
			
			// aapt resource value: 0x7f0200f9
			public const int @ic_mr_button_connecting_15_dark = 2131165433;
			
			// aapt resource value: 0x7f0200fa
			public const int @ic_mr_button_connecting_15_light = 2131165434;
			
			// aapt resource value: 0x7f0200fb
			public const int @ic_mr_button_connecting_16_dark = 2131165435;
			
			// aapt resource value: 0x7f0200fc
			public const int @ic_mr_button_connecting_16_light = 2131165436;
			
			// aapt resource value: 0x7f0200fd
			public const int @ic_mr_button_connecting_17_dark = 2131165437;
			
			// aapt resource value: 0x7f0200fe
			public const int @ic_mr_button_connecting_17_light = 2131165438;
			
			// aapt resource value: 0x7f0200ff
			public const int @ic_mr_button_connecting_18_dark = 2131165439;
			
			// aapt resource value: 0x7f020100
			public const int @ic_mr_button_connecting_18_light = 2131165440;
			
			// aapt resource value: 0x7f020101
			public const int @ic_mr_button_connecting_19_dark = 2131165441;
			
			// aapt resource value: 0x7f020102
			public const int @ic_mr_button_connecting_19_light = 2131165442;
			
			// aapt resource value: 0x7f020103
			public const int @ic_mr_button_connecting_20_dark = 2131165443;
			
			// aapt resource value: 0x7f020104
			public const int @ic_mr_button_connecting_20_light = 2131165444;
			
			// aapt resource value: 0x7f020105
			public const int @ic_mr_button_connecting_21_dark = 2131165445;
			
			// aapt resource value: 0x7f020106
			public const int @ic_mr_button_connecting_21_light = 2131165446;
			
			// aapt resource value: 0x7f020107
			public const int @ic_mr_button_connecting_22_dark = 2131165447;
			
			// aapt resource value: 0x7f020108
			public const int @ic_mr_button_connecting_22_light = 2131165448;
			
			// aapt resource value: 0x7f020109
			public const int @ic_mr_button_connecting_23_dark = 2131165449;
			
			// aapt resource value: 0x7f02010a
			public const int @ic_mr_button_connecting_23_light = 2131165450;
			
			// aapt resource value: 0x7f02010b
			public const int @ic_mr_button_connecting_24_dark = 2131165451;
			
			// aapt resource value: 0x7f02010c
			public const int @ic_mr_button_connecting_24_light = 2131165452;
			
			// aapt resource value: 0x7f02010d
			public const int @ic_mr_button_connecting_25_dark = 2131165453;
			
			// aapt resource value: 0x7f02010e
			public const int @ic_mr_button_connecting_25_light = 2131165454;
			
			// aapt resource value: 0x7f02010f
			public const int @ic_mr_button_connecting_26_dark = 2131165455;
			
			// aapt resource value: 0x7f020110
			public const int @ic_mr_button_connecting_26_light = 2131165456;
			
			// aapt resource value: 0x7f020111
			public const int @ic_mr_button_connecting_27_dark = 2131165457;
			
			// aapt resource value: 0x7f020112
			public const int @ic_mr_button_connecting_27_light = 2131165458;
			
			// aapt resource value: 0x7f020113
			public const int @ic_mr_button_connecting_28_dark = 2131165459;
			
			// aapt resource value: 0x7f020114
			public const int @ic_mr_button_connecting_28_light = 2131165460;
			
			// aapt resource value: 0x7f020115
			public const int @ic_mr_button_connecting_29_dark = 2131165461;
			
			// aapt resource value: 0x7f020116
			public const int @ic_mr_button_connecting_29_light = 2131165462;
			
			// aapt resource value: 0x7f020117
			public const int @ic_mr_button_connecting_30_dark = 2131165463;
			
			// aapt resource value: 0x7f020118
			public const int @ic_mr_button_connecting_30_light = 2131165464;
			
			// aapt resource value: 0x7f020119
			public const int @ic_mr_button_disabled_dark = 2131165465;
			
			// aapt resource value: 0x7f02011a
			public const int @ic_mr_button_disabled_light = 2131165466;
			
			// aapt resource value: 0x7f02011b
			public const int @ic_mr_button_disconnected_dark = 2131165467;
			
			// aapt resource value: 0x7f02011c
			public const int @ic_mr_button_disconnected_light = 2131165468;
			
			// aapt resource value: 0x7f02011d
			public const int @ic_mr_button_grey = 2131165469;
			
			// aapt resource value: 0x7f02011e
			public const int @ic_mtrl_chip_checked_black = 2131165470;
			
			// aapt resource value: 0x7f02011f
			public const int @ic_mtrl_chip_checked_circle = 2131165471;
			
			// aapt resource value: 0x7f020120
			public const int @ic_mtrl_chip_close_circle = 2131165472;
			
			// aapt resource value: 0x7f020121
			public const int @ic_unchecked_checkbox = 2131165473;
			
			// aapt resource value: 0x7f020122
			public const int @ic_vol_mute = 2131165474;
			
			// aapt resource value: 0x7f020123
			public const int @ic_vol_type_speaker_dark = 2131165475;
			
			// aapt resource value: 0x7f020124
			public const int @ic_vol_type_speaker_group_dark = 2131165476;
			
			// aapt resource value: 0x7f020125
			public const int @ic_vol_type_speaker_group_light = 2131165477;
			
			// aapt resource value: 0x7f020126
			public const int @ic_vol_type_speaker_light = 2131165478;
			
			// aapt resource value: 0x7f020127
			public const int @ic_vol_type_tv_dark = 2131165479;
			
			// aapt resource value: 0x7f020128
			public const int @ic_vol_type_tv_light = 2131165480;
			
			// aapt resource value: 0x7f020129
			public const int @ic_vol_unmute = 2131165481;
			
			// aapt resource value: 0x7f02012a
			public const int @main_logo = 2131165482;
			
			// aapt resource value: 0x7f02012b
			public const int @main_splash = 2131165483;
			
			// aapt resource value: 0x7f02012c
			public const int @menu_logo = 2131165484;
			
			// aapt resource value: 0x7f02012d
			public const int @mic = 2131165485;
			
			// aapt resource value: 0x7f02012e
			public const int @minus = 2131165486;
			
			// aapt resource value: 0x7f02012f
			public const int @mr_button_connected_dark = 2131165487;
			
			// aapt resource value: 0x7f020130
			public const int @mr_button_connected_light = 2131165488;
			
			// aapt resource value: 0x7f020131
			public const int @mr_button_connecting_dark = 2131165489;
			
			// aapt resource value: 0x7f020132
			public const int @mr_button_connecting_light = 2131165490;
			
			// aapt resource value: 0x7f020133
			public const int @mr_button_dark = 2131165491;
			
			// aapt resource value: 0x7f020134
			public const int @mr_button_dark_static = 2131165492;
			
			// aapt resource value: 0x7f020135
			public const int @mr_button_light = 2131165493;
			
			// aapt resource value: 0x7f020136
			public const int @mr_button_light_static = 2131165494;
			
			// aapt resource value: 0x7f020137
			public const int @mr_cast_checkbox = 2131165495;
			
			// aapt resource value: 0x7f020138
			public const int @mr_cast_group_seekbar_track = 2131165496;
			
			// aapt resource value: 0x7f020139
			public const int @mr_cast_mute_button = 2131165497;
			
			// aapt resource value: 0x7f02013a
			public const int @mr_cast_route_seekbar_track = 2131165498;
			
			// aapt resource value: 0x7f02013b
			public const int @mr_cast_stop = 2131165499;
			
			// aapt resource value: 0x7f02013c
			public const int @mr_cast_thumb = 2131165500;
			
			// aapt resource value: 0x7f02013d
			public const int @mr_dialog_close_dark = 2131165501;
			
			// aapt resource value: 0x7f02013e
			public const int @mr_dialog_close_light = 2131165502;
			
			// aapt resource value: 0x7f02013f
			public const int @mr_dialog_material_background_dark = 2131165503;
			
			// aapt resource value: 0x7f020140
			public const int @mr_dialog_material_background_light = 2131165504;
			
			// aapt resource value: 0x7f020141
			public const int @mr_group_collapse = 2131165505;
			
			// aapt resource value: 0x7f020142
			public const int @mr_group_expand = 2131165506;
			
			// aapt resource value: 0x7f020143
			public const int @mr_media_pause_dark = 2131165507;
			
			// aapt resource value: 0x7f020144
			public const int @mr_media_pause_light = 2131165508;
			
			// aapt resource value: 0x7f020145
			public const int @mr_media_play_dark = 2131165509;
			
			// aapt resource value: 0x7f020146
			public const int @mr_media_play_light = 2131165510;
			
			// aapt resource value: 0x7f020147
			public const int @mr_media_stop_dark = 2131165511;
			
			// aapt resource value: 0x7f020148
			public const int @mr_media_stop_light = 2131165512;
			
			// aapt resource value: 0x7f020149
			public const int @mr_vol_type_audiotrack_dark = 2131165513;
			
			// aapt resource value: 0x7f02014a
			public const int @mr_vol_type_audiotrack_light = 2131165514;
			
			// aapt resource value: 0x7f02014b
			public const int @mtrl_snackbar_background = 2131165515;
			
			// aapt resource value: 0x7f02014c
			public const int @mtrl_tabs_default_indicator = 2131165516;
			
			// aapt resource value: 0x7f02014d
			public const int @navigation_empty_icon = 2131165517;
			
			// aapt resource value: 0x7f02014e
			public const int @notification_action_background = 2131165518;
			
			// aapt resource value: 0x7f02014f
			public const int @notification_bg = 2131165519;
			
			// aapt resource value: 0x7f020150
			public const int @notification_bg_low = 2131165520;
			
			// aapt resource value: 0x7f020151
			public const int @notification_bg_low_normal = 2131165521;
			
			// aapt resource value: 0x7f020152
			public const int @notification_bg_low_pressed = 2131165522;
			
			// aapt resource value: 0x7f020153
			public const int @notification_bg_normal = 2131165523;
			
			// aapt resource value: 0x7f020154
			public const int @notification_bg_normal_pressed = 2131165524;
			
			// aapt resource value: 0x7f020155
			public const int @notification_icon_background = 2131165525;
			
			// aapt resource value: 0x7f020156
			public const int @notification_template_icon_bg = 2131165526;
			
			// aapt resource value: 0x7f020157
			public const int @notification_template_icon_low_bg = 2131165527;
			
			// aapt resource value: 0x7f020158
			public const int @notification_tile_bg = 2131165528;
			
			// aapt resource value: 0x7f020159
			public const int @notify_panel_notification_icon_bg = 2131165529;
			
			// aapt resource value: 0x7f02015a
			public const int @plus = 2131165530;
			
			// aapt resource value: 0x7f02015b
			public const int @right = 2131165531;
			
			// aapt resource value: 0x7f02015c
			public const int @save = 2131165532;
			
			// aapt resource value: 0x7f02015d
			public const int @splash_screen = 2131165533;
			
			// aapt resource value: 0x7f02015e
			public const int @tooltip_frame_dark = 2131165534;
			
			// aapt resource value: 0x7f02015f
			public const int @tooltip_frame_light = 2131165535;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
	}
}
#pragma warning restore 1591
