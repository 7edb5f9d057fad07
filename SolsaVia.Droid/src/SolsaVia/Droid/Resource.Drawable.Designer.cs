#pragma warning disable 1591

namespace SolsaVia.Droid
{
	public partial class Resource
	{
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f080009
			public const int a3ds2_ic_arrow_down_24 = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int a3ds2_ic_error_outline_24 = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int a3ds2_toolbar_background = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int abc_ab_share_pack_mtrl_alpha = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int abc_action_bar_item_background_material = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int abc_btn_borderless_material = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int abc_btn_check_material = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int abc_btn_check_material_anim = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int abc_btn_check_to_on_mtrl_000 = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int abc_btn_check_to_on_mtrl_015 = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int abc_btn_colored_material = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int abc_btn_default_mtrl_shape = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int abc_btn_radio_material = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int abc_btn_radio_material_anim = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int abc_btn_radio_to_on_mtrl_000 = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int abc_btn_radio_to_on_mtrl_015 = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int abc_cab_background_internal_bg = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int abc_cab_background_top_material = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int abc_cab_background_top_mtrl_alpha = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int abc_control_background_material = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int abc_dialog_material_background = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int abc_edit_text_material = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int abc_ic_ab_back_material = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int abc_ic_arrow_drop_right_black_24dp = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int abc_ic_clear_material = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int abc_ic_go_search_api_material = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131230758;
			
			// aapt resource value: 0x7f080027
			public const int abc_ic_menu_cut_mtrl_alpha = 2131230759;
			
			// aapt resource value: 0x7f080028
			public const int abc_ic_menu_overflow_material = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int abc_ic_menu_share_mtrl_alpha = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int abc_ic_search_api_material = 2131230764;
			
			// aapt resource value: 0x7f08002d
			public const int abc_ic_voice_search_api_material = 2131230765;
			
			// aapt resource value: 0x7f08002e
			public const int abc_item_background_holo_dark = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int abc_item_background_holo_light = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int abc_list_divider_material = 2131230768;
			
			// aapt resource value: 0x7f080031
			public const int abc_list_divider_mtrl_alpha = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int abc_list_focused_holo = 2131230770;
			
			// aapt resource value: 0x7f080033
			public const int abc_list_longpressed_holo = 2131230771;
			
			// aapt resource value: 0x7f080034
			public const int abc_list_pressed_holo_dark = 2131230772;
			
			// aapt resource value: 0x7f080035
			public const int abc_list_pressed_holo_light = 2131230773;
			
			// aapt resource value: 0x7f080036
			public const int abc_list_selector_background_transition_holo_dark = 2131230774;
			
			// aapt resource value: 0x7f080037
			public const int abc_list_selector_background_transition_holo_light = 2131230775;
			
			// aapt resource value: 0x7f080038
			public const int abc_list_selector_disabled_holo_dark = 2131230776;
			
			// aapt resource value: 0x7f080039
			public const int abc_list_selector_disabled_holo_light = 2131230777;
			
			// aapt resource value: 0x7f08003a
			public const int abc_list_selector_holo_dark = 2131230778;
			
			// aapt resource value: 0x7f08003b
			public const int abc_list_selector_holo_light = 2131230779;
			
			// aapt resource value: 0x7f08003c
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131230780;
			
			// aapt resource value: 0x7f08003d
			public const int abc_popup_background_mtrl_mult = 2131230781;
			
			// aapt resource value: 0x7f08003e
			public const int abc_ratingbar_indicator_material = 2131230782;
			
			// aapt resource value: 0x7f08003f
			public const int abc_ratingbar_material = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int abc_ratingbar_small_material = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int abc_scrubber_control_off_mtrl_alpha = 2131230785;
			
			// aapt resource value: 0x7f080042
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131230786;
			
			// aapt resource value: 0x7f080043
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131230787;
			
			// aapt resource value: 0x7f080044
			public const int abc_scrubber_primary_mtrl_alpha = 2131230788;
			
			// aapt resource value: 0x7f080045
			public const int abc_scrubber_track_mtrl_alpha = 2131230789;
			
			// aapt resource value: 0x7f080046
			public const int abc_seekbar_thumb_material = 2131230790;
			
			// aapt resource value: 0x7f080047
			public const int abc_seekbar_tick_mark_material = 2131230791;
			
			// aapt resource value: 0x7f080048
			public const int abc_seekbar_track_material = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int abc_spinner_mtrl_am_alpha = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int abc_spinner_textfield_background_material = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int abc_star_black_48dp = 2131230795;
			
			// aapt resource value: 0x7f08004c
			public const int abc_star_half_black_48dp = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int abc_switch_thumb_material = 2131230797;
			
			// aapt resource value: 0x7f08004e
			public const int abc_switch_track_mtrl_alpha = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int abc_tab_indicator_material = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int abc_tab_indicator_mtrl_alpha = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int abc_text_cursor_material = 2131230801;
			
			// aapt resource value: 0x7f080052
			public const int abc_text_select_handle_left_mtrl = 2131230802;
			
			// aapt resource value: 0x7f080053
			public const int abc_text_select_handle_middle_mtrl = 2131230803;
			
			// aapt resource value: 0x7f080054
			public const int abc_text_select_handle_right_mtrl = 2131230804;
			
			// aapt resource value: 0x7f080055
			public const int abc_textfield_activated_mtrl_alpha = 2131230805;
			
			// aapt resource value: 0x7f080056
			public const int abc_textfield_default_mtrl_alpha = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int abc_textfield_search_activated_mtrl_alpha = 2131230807;
			
			// aapt resource value: 0x7f080058
			public const int abc_textfield_search_default_mtrl_alpha = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int abc_textfield_search_material = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int abc_vector_test = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int AlertViewDialogBottomLine = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int alfaromeo = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int app_faq_divider = 2131230813;
			
			// aapt resource value: 0x7f08005e
			public const int app_icon_foreground = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int arrow_back = 2131230815;
			
			// aapt resource value: 0x7f080060
			public const int arrow_down = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int arrow_down_red = 2131230817;
			
			// aapt resource value: 0x7f080062
			public const int arrow_right = 2131230818;
			
			// aapt resource value: 0x7f080063
			public const int arrow_up = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int arrow_up_green = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int astonmartin = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int audi = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int avd_hide_password = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int avd_show_password = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int bellalin_logo = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int bellalin_online_car = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int background_card_status_indicator = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int background_circle = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int background_contextual_status = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int background_detail_header_status = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int background_editable_value_suffix = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int background_input_error = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int background_input_image_end_error_view = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int background_input_image_end_standard_view = 2131230834;
			
			// aapt resource value: 0x7f080073
			public const int background_input_image_start_error_view = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int background_input_image_start_standard_view = 2131230836;
			
			// aapt resource value: 0x7f080075
			public const int background_input_standard = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int background_menu_item_badge = 2131230838;
			
			// aapt resource value: 0x7f080077
			public const int background_offer_discount = 2131230839;
			
			// aapt resource value: 0x7f080078
			public const int background_primary_icon_rounded = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int background_product_premium = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int background_product_premium_emphasized = 2131230842;
			
			// aapt resource value: 0x7f08007b
			public const int background_radio_button_chip = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int background_rounded_top_corners = 2131230844;
			
			// aapt resource value: 0x7f08007d
			public const int background_segmented_control_segment = 2131230845;
			
			// aapt resource value: 0x7f08007e
			public const int background_segmented_control_segment_pressed = 2131230846;
			
			// aapt resource value: 0x7f08007f
			public const int background_segmented_control_segment_selected = 2131230847;
			
			// aapt resource value: 0x7f080080
			public const int background_selection_card_selected = 2131230848;
			
			// aapt resource value: 0x7f080081
			public const int background_selection_card_selected_error = 2131230849;
			
			// aapt resource value: 0x7f080082
			public const int background_selection_card_unselected = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int background_skeleton_card_element_title_image = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int background_tooltip = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int background_value_pill = 2131230853;
			
			// aapt resource value: 0x7f080086
			public const int bentley = 2131230854;
			
			// aapt resource value: 0x7f080087
			public const int bg_loading_popup = 2131230855;
			
			// aapt resource value: 0x7f080088
			public const int bmw = 2131230856;
			
			// aapt resource value: 0x7f080089
			public const int BookmarkBorder = 2131230857;
			
			// aapt resource value: 0x7f08008a
			public const int brand_logo = 2131230858;
			
			// aapt resource value: 0x7f08008b
			public const int btn_checkbox_checked_mtrl = 2131230859;
			
			// aapt resource value: 0x7f08008c
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131230860;
			
			// aapt resource value: 0x7f08008d
			public const int btn_checkbox_unchecked_mtrl = 2131230861;
			
			// aapt resource value: 0x7f08008e
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131230862;
			
			// aapt resource value: 0x7f08008f
			public const int btn_radio_off_mtrl = 2131230863;
			
			// aapt resource value: 0x7f080090
			public const int btn_radio_off_to_on_mtrl_animation = 2131230864;
			
			// aapt resource value: 0x7f080091
			public const int btn_radio_on_mtrl = 2131230865;
			
			// aapt resource value: 0x7f080092
			public const int btn_radio_on_to_off_mtrl_animation = 2131230866;
			
			// aapt resource value: 0x7f080093
			public const int btnRoundedCorners = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int builtinSearchEntry = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int bullet_point = 2131230869;
			
			// aapt resource value: 0x7f080096
			public const int button_background_call = 2131230870;
			
			// aapt resource value: 0x7f080097
			public const int button_background_disabled = 2131230871;
			
			// aapt resource value: 0x7f080098
			public const int button_background_fs_primary = 2131230872;
			
			// aapt resource value: 0x7f080099
			public const int button_background_fs_primary_disabled = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int button_background_primary_disabled = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int button_background_primary_selected = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int button_background_primary_unselected = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int button_background_search = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int button_background_search_selected = 2131230878;
			
			// aapt resource value: 0x7f08009f
			public const int button_background_search_unselected = 2131230879;
			
			// aapt resource value: 0x7f0800a0
			public const int button_close = 2131230880;
			
			// aapt resource value: 0x7f0800a1
			public const int button_fs_selector = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int button_fs_text_color = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int button_horizontal_selector = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int call_action = 2131230884;
			
			// aapt resource value: 0x7f0800a5
			public const int call_icon = 2131230885;
			
			// aapt resource value: 0x7f0800a6
			public const int card_action_chevron = 2131230886;
			
			// aapt resource value: 0x7f0800a7
			public const int card_element_divider = 2131230887;
			
			// aapt resource value: 0x7f0800a8
			public const int CheckableMaterialColor = 2131230888;
			
			// aapt resource value: 0x7f0800a9
			public const int checkbox_off = 2131230889;
			
			// aapt resource value: 0x7f0800aa
			public const int checkbox_on = 2131230890;
			
			// aapt resource value: 0x7f0800ab
			public const int checkbox_terms = 2131230891;
			
			// aapt resource value: 0x7f0800ac
			public const int checkmark_option_on = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int checkview_selection_selector = 2131230893;
			
			// aapt resource value: 0x7f0800ae
			public const int chevrolet = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int chevron_down = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int chevron_regular = 2131230896;
			
			// aapt resource value: 0x7f0800b1
			public const int chevron_right = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int chrysler = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int circled_tick = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int citroen = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int colorButton = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int common_background = 2131230902;
			
			// aapt resource value: 0x7f0800b7
			public const int common_full_open_on_phone = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int common_google_signin_btn_icon_dark = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int common_google_signin_btn_icon_dark_focused = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int common_google_signin_btn_icon_dark_normal = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int common_google_signin_btn_icon_dark_normal_background = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int common_google_signin_btn_icon_disabled = 2131230908;
			
			// aapt resource value: 0x7f0800bd
			public const int common_google_signin_btn_icon_light = 2131230909;
			
			// aapt resource value: 0x7f0800be
			public const int common_google_signin_btn_icon_light_focused = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int common_google_signin_btn_icon_light_normal = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int common_google_signin_btn_icon_light_normal_background = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int common_google_signin_btn_text_dark = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int common_google_signin_btn_text_dark_focused = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int common_google_signin_btn_text_dark_normal = 2131230915;
			
			// aapt resource value: 0x7f0800c4
			public const int common_google_signin_btn_text_dark_normal_background = 2131230916;
			
			// aapt resource value: 0x7f0800c5
			public const int common_google_signin_btn_text_disabled = 2131230917;
			
			// aapt resource value: 0x7f0800c6
			public const int common_google_signin_btn_text_light = 2131230918;
			
			// aapt resource value: 0x7f0800c7
			public const int common_google_signin_btn_text_light_focused = 2131230919;
			
			// aapt resource value: 0x7f0800c8
			public const int common_google_signin_btn_text_light_normal = 2131230920;
			
			// aapt resource value: 0x7f0800c9
			public const int common_google_signin_btn_text_light_normal_background = 2131230921;
			
			// aapt resource value: 0x7f0800ca
			public const int communication_center_no_messages = 2131230922;
			
			// aapt resource value: 0x7f0800cb
			public const int confirm_vehicle_item_background_selected = 2131230923;
			
			// aapt resource value: 0x7f0800cc
			public const int confirm_vehicle_item_background_unselected = 2131230924;
			
			// aapt resource value: 0x7f0800cd
			public const int confirmable_text_bullet_icon = 2131230925;
			
			// aapt resource value: 0x7f0800ce
			public const int confirmable_text_confirmed_icon = 2131230926;
			
			// aapt resource value: 0x7f0800cf
			public const int confirmable_text_default_icon = 2131230927;
			
			// aapt resource value: 0x7f0800d0
			public const int confirmable_text_denied_icon = 2131230928;
			
			// aapt resource value: 0x7f0800d1
			public const int current_device_trusted_background = 2131230929;
			
			// aapt resource value: 0x7f0800d2
			public const int curserstyle = 2131230930;
			
			// aapt resource value: 0x7f0800d3
			public const int cursor_shape = 2131230931;
			
			// aapt resource value: 0x7f0800d4
			public const int dacia = 2131230932;
			
			// aapt resource value: 0x7f0800d5
			public const int daewoo = 2131230933;
			
			// aapt resource value: 0x7f0800d6
			public const int daihatsu = 2131230934;
			
			// aapt resource value: 0x7f0800d7
			public const int datsun = 2131230935;
			
			// aapt resource value: 0x7f0800d8
			public const int default_notification_icon = 2131230936;
			
			// aapt resource value: 0x7f0800d9
			public const int design_fab_background = 2131230937;
			
			// aapt resource value: 0x7f0800da
			public const int design_ic_visibility = 2131230938;
			
			// aapt resource value: 0x7f0800db
			public const int design_ic_visibility_off = 2131230939;
			
			// aapt resource value: 0x7f0800dc
			public const int design_password_eye = 2131230940;
			
			// aapt resource value: 0x7f0800dd
			public const int design_snackbar_background = 2131230941;
			
			// aapt resource value: 0x7f0800de
			public const int details_header_status_normal = 2131230942;
			
			// aapt resource value: 0x7f0800df
			public const int details_header_status_severe = 2131230943;
			
			// aapt resource value: 0x7f0800e0
			public const int details_header_status_warning = 2131230944;
			
			// aapt resource value: 0x7f0800e1
			public const int details_information_chevron = 2131230945;
			
			// aapt resource value: 0x7f0800e2
			public const int details_information_registration_plate_background = 2131230946;
			
			// aapt resource value: 0x7f0800e3
			public const int details_status_progress_bar_background = 2131230947;
			
			// aapt resource value: 0x7f0800e4
			public const int details_status_progress_bar_indicator = 2131230948;
			
			// aapt resource value: 0x7f0800e5
			public const int divider_light = 2131230949;
			
			// aapt resource value: 0x7f0800e6
			public const int divider_light_with_inset = 2131230950;
			
			// aapt resource value: 0x7f0800e7
			public const int edit_icon = 2131230951;
			
			// aapt resource value: 0x7f0800e8
			public const int edittextPageCount = 2131230952;
			
			// aapt resource value: 0x7f0800e9
			public const int email_sent = 2131230953;
			
			// aapt resource value: 0x7f0800ea
			public const int empty = 2131230954;
			
			// aapt resource value: 0x7f0800eb
			public const int factsheet_action = 2131230955;
			
			// aapt resource value: 0x7f0800ec
			public const int feature_carousel_account_recovery = 2131230956;
			
			// aapt resource value: 0x7f0800ed
			public const int feature_carousel_device_management = 2131230957;
			
			// aapt resource value: 0x7f0800ee
			public const int feature_carousel_security = 2131230958;
			
			// aapt resource value: 0x7f0800ef
			public const int fiat = 2131230959;
			
			// aapt resource value: 0x7f0800f0
			public const int filter_tab_background = 2131230960;
			
			// aapt resource value: 0x7f0800f1
			public const int filter_tab_background_default = 2131230961;
			
			// aapt resource value: 0x7f0800f2
			public const int filter_tab_background_end = 2131230962;
			
			// aapt resource value: 0x7f0800f3
			public const int filter_tab_background_end_default = 2131230963;
			
			// aapt resource value: 0x7f0800f4
			public const int filter_tab_background_end_selected = 2131230964;
			
			// aapt resource value: 0x7f0800f5
			public const int filter_tab_background_selected = 2131230965;
			
			// aapt resource value: 0x7f0800f6
			public const int filter_tab_background_start = 2131230966;
			
			// aapt resource value: 0x7f0800f7
			public const int filter_tab_background_start_default = 2131230967;
			
			// aapt resource value: 0x7f0800f8
			public const int filter_tab_background_start_selected = 2131230968;
			
			// aapt resource value: 0x7f0800f9
			public const int fingerprint_authentication_device = 2131230969;
			
			// aapt resource value: 0x7f0800fa
			public const int fingerprint_dialog_error = 2131230970;
			
			// aapt resource value: 0x7f0800fb
			public const int fingerprint_dialog_fp_icon = 2131230971;
			
			// aapt resource value: 0x7f0800fc
			public const int fingerprint_setup = 2131230972;
			
			// aapt resource value: 0x7f0800fd
			public const int ford = 2131230973;
			
			// aapt resource value: 0x7f0800fe
			public const int FormFieldCheckbox = 2131230974;
			
			// aapt resource value: 0x7f0800ff
			public const int FormFieldCheckbox_Checked = 2131230975;
			
			// aapt resource value: 0x7f080100
			public const int FormFieldCheckbox_UnChecked = 2131230976;
			
			// aapt resource value: 0x7f080101
			public const int formfieldradiobuttonstyle = 2131230977;
			
			// aapt resource value: 0x7f080102
			public const int formfieldtextboxcursorcolor = 2131230978;
			
			// aapt resource value: 0x7f080103
			public const int googleg_disabled_color_18 = 2131230979;
			
			// aapt resource value: 0x7f080104
			public const int googleg_standard_color_18 = 2131230980;
			
			// aapt resource value: 0x7f080105
			public const int help = 2131230981;
			
			// aapt resource value: 0x7f080106
			public const int honda = 2131230982;
			
			// aapt resource value: 0x7f080107
			public const int hyundai = 2131230983;
			
			// aapt resource value: 0x7f080108
			public const int ic_arrow_down_24dp = 2131230984;
			
			// aapt resource value: 0x7f080109
			public const int ic_card = 2131230985;
			
			// aapt resource value: 0x7f08010a
			public const int ic_clock_black_24dp = 2131230986;
			
			// aapt resource value: 0x7f08010b
			public const int ic_close_black_24dp = 2131230987;
			
			// aapt resource value: 0x7f08010c
			public const int ic_keyboard_black_24dp = 2131230988;
			
			// aapt resource value: 0x7f08010d
			public const int ic_mtrl_checked_circle = 2131230989;
			
			// aapt resource value: 0x7f08010e
			public const int ic_mtrl_chip_checked_black = 2131230990;
			
			// aapt resource value: 0x7f08010f
			public const int ic_mtrl_chip_checked_circle = 2131230991;
			
			// aapt resource value: 0x7f080110
			public const int ic_mtrl_chip_close_circle = 2131230992;
			
			// aapt resource value: 0x7f080111
			public const int ic_placeholder_image = 2131230993;
			
			// aapt resource value: 0x7f080112
			public const int icon_acceleration = 2131230994;
			
			// aapt resource value: 0x7f080113
			public const int icon_account_locked = 2131230995;
			
			// aapt resource value: 0x7f080114
			public const int icon_account_locked_error = 2131230996;
			
			// aapt resource value: 0x7f080115
			public const int icon_app_update_required = 2131230997;
			
			// aapt resource value: 0x7f080116
			public const int icon_arrow = 2131230998;
			
			// aapt resource value: 0x7f080117
			public const int icon_biometrics = 2131230999;
			
			// aapt resource value: 0x7f080118
			public const int icon_blue_plus = 2131231000;
			
			// aapt resource value: 0x7f080119
			public const int icon_braking = 2131231001;
			
			// aapt resource value: 0x7f08011a
			public const int icon_calendar = 2131231002;
			
			// aapt resource value: 0x7f08011b
			public const int icon_card_breakdown = 2131231003;
			
			// aapt resource value: 0x7f08011c
			public const int icon_card_family = 2131231004;
			
			// aapt resource value: 0x7f08011d
			public const int icon_card_financial = 2131231005;
			
			// aapt resource value: 0x7f08011e
			public const int icon_card_health = 2131231006;
			
			// aapt resource value: 0x7f08011f
			public const int icon_card_home = 2131231007;
			
			// aapt resource value: 0x7f080120
			public const int icon_card_life = 2131231008;
			
			// aapt resource value: 0x7f080121
			public const int icon_card_minimum = 2131231009;
			
			// aapt resource value: 0x7f080122
			public const int icon_card_missing_product = 2131231010;
			
			// aapt resource value: 0x7f080123
			public const int icon_card_motor = 2131231011;
			
			// aapt resource value: 0x7f080124
			public const int icon_card_motorcycle = 2131231012;
			
			// aapt resource value: 0x7f080125
			public const int icon_card_person = 2131231013;
			
			// aapt resource value: 0x7f080126
			public const int icon_card_pet = 2131231014;
			
			// aapt resource value: 0x7f080127
			public const int icon_card_travel = 2131231015;
			
			// aapt resource value: 0x7f080128
			public const int icon_card_van = 2131231016;
			
			// aapt resource value: 0x7f080129
			public const int icon_change_preferences = 2131231017;
			
			// aapt resource value: 0x7f08012a
			public const int icon_chip_information = 2131231018;
			
			// aapt resource value: 0x7f08012b
			public const int icon_clock = 2131231019;
			
			// aapt resource value: 0x7f08012c
			public const int icon_close = 2131231020;
			
			// aapt resource value: 0x7f08012d
			public const int icon_close_white = 2131231021;
			
			// aapt resource value: 0x7f08012e
			public const int icon_communication_center = 2131231022;
			
			// aapt resource value: 0x7f08012f
			public const int icon_confirm_identity = 2131231023;
			
			// aapt resource value: 0x7f080130
			public const int icon_contextual_help_dark = 2131231024;
			
			// aapt resource value: 0x7f080131
			public const int icon_contextual_tooltip = 2131231025;
			
			// aapt resource value: 0x7f080132
			public const int icon_copy = 2131231026;
			
			// aapt resource value: 0x7f080133
			public const int icon_cornering = 2131231027;
			
			// aapt resource value: 0x7f080134
			public const int icon_dayinsure_section_1 = 2131231028;
			
			// aapt resource value: 0x7f080135
			public const int icon_dayinsure_section_2 = 2131231029;
			
			// aapt resource value: 0x7f080136
			public const int icon_dayinsure_section_3 = 2131231030;
			
			// aapt resource value: 0x7f080137
			public const int icon_detail_claim = 2131231031;
			
			// aapt resource value: 0x7f080138
			public const int icon_detail_document = 2131231032;
			
			// aapt resource value: 0x7f080139
			public const int icon_detail_pencil = 2131231033;
			
			// aapt resource value: 0x7f08013a
			public const int icon_detail_phone = 2131231034;
			
			// aapt resource value: 0x7f08013b
			public const int icon_device_phone = 2131231035;
			
			// aapt resource value: 0x7f08013c
			public const int icon_digital_gp = 2131231036;
			
			// aapt resource value: 0x7f08013d
			public const int icon_edit_tertiary = 2131231037;
			
			// aapt resource value: 0x7f08013e
			public const int icon_edit_white = 2131231038;
			
			// aapt resource value: 0x7f08013f
			public const int icon_email = 2131231039;
			
			// aapt resource value: 0x7f080140
			public const int icon_empty_chair = 2131231040;
			
			// aapt resource value: 0x7f080141
			public const int icon_error = 2131231041;
			
			// aapt resource value: 0x7f080142
			public const int icon_external_link = 2131231042;
			
			// aapt resource value: 0x7f080143
			public const int icon_help = 2131231043;
			
			// aapt resource value: 0x7f080144
			public const int icon_information = 2131231044;
			
			// aapt resource value: 0x7f080145
			public const int icon_information_blue = 2131231045;
			
			// aapt resource value: 0x7f080146
			public const int icon_information_yellow = 2131231046;
			
			// aapt resource value: 0x7f080147
			public const int icon_make_payment = 2131231047;
			
			// aapt resource value: 0x7f080148
			public const int icon_map = 2131231048;
			
			// aapt resource value: 0x7f080149
			public const int icon_more = 2131231049;
			
			// aapt resource value: 0x7f08014a
			public const int icon_solsavia_rounded = 2131231050;
			
			// aapt resource value: 0x7f08014b
			public const int icon_mydrive_empty_state = 2131231051;
			
			// aapt resource value: 0x7f08014c
			public const int icon_notification = 2131231052;
			
			// aapt resource value: 0x7f08014d
			public const int icon_offers = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int icon_overview_calendar = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int icon_overview_chart = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int icon_overview_coins = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int icon_overview_phone = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int icon_pdf = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int icon_pension_single_payment_intro_step_1 = 2131231059;
			
			// aapt resource value: 0x7f080154
			public const int icon_pension_single_payment_intro_step_2 = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int icon_pension_single_payment_intro_step_3 = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int icon_permission_cta = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int icon_permission_location = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int icon_permission_ticked = 2131231064;
			
			// aapt resource value: 0x7f080159
			public const int icon_phone_distraction = 2131231065;
			
			// aapt resource value: 0x7f08015a
			public const int icon_phone_functional = 2131231066;
			
			// aapt resource value: 0x7f08015b
			public const int icon_positive_tick = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int icon_profile = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int icon_red_cross = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int icon_review_payment = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int icon_rounded_tick = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int icon_search = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int icon_send_email = 2131231073;
			
			// aapt resource value: 0x7f080162
			public const int icon_settings = 2131231074;
			
			// aapt resource value: 0x7f080163
			public const int icon_small_annuity = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int icon_small_bellalin_plus = 2131231076;
			
			// aapt resource value: 0x7f080165
			public const int icon_small_cancer_essentials = 2131231077;
			
			// aapt resource value: 0x7f080166
			public const int icon_small_equity_release = 2131231078;
			
			// aapt resource value: 0x7f080167
			public const int icon_small_income_drawdown = 2131231079;
			
			// aapt resource value: 0x7f080168
			public const int icon_small_income_protection = 2131231080;
			
			// aapt resource value: 0x7f080169
			public const int icon_small_investment_account = 2131231081;
			
			// aapt resource value: 0x7f08016a
			public const int icon_small_isa = 2131231082;
			
			// aapt resource value: 0x7f08016b
			public const int icon_small_pension = 2131231083;
			
			// aapt resource value: 0x7f08016c
			public const int icon_small_personal_accident = 2131231084;
			
			// aapt resource value: 0x7f08016d
			public const int icon_small_physio_essentials = 2131231085;
			
			// aapt resource value: 0x7f08016e
			public const int icon_small_norravo = 2131231086;
			
			// aapt resource value: 0x7f08016f
			public const int icon_speed = 2131231087;
			
			// aapt resource value: 0x7f080170
			public const int icon_status_error = 2131231088;
			
			// aapt resource value: 0x7f080171
			public const int icon_status_information = 2131231089;
			
			// aapt resource value: 0x7f080172
			public const int icon_status_success = 2131231090;
			
			// aapt resource value: 0x7f080173
			public const int icon_status_warning = 2131231091;
			
			// aapt resource value: 0x7f080174
			public const int icon_success = 2131231092;
			
			// aapt resource value: 0x7f080175
			public const int icon_summary = 2131231093;
			
			// aapt resource value: 0x7f080176
			public const int icon_tell_us_details = 2131231094;
			
			// aapt resource value: 0x7f080177
			public const int icon_trash_white = 2131231095;
			
			// aapt resource value: 0x7f080178
			public const int icon_trusted_device_type_desktop = 2131231096;
			
			// aapt resource value: 0x7f080179
			public const int icon_trusted_device_type_phone = 2131231097;
			
			// aapt resource value: 0x7f08017a
			public const int icon_unavailable = 2131231098;
			
			// aapt resource value: 0x7f08017b
			public const int icon_validation_error = 2131231099;
			
			// aapt resource value: 0x7f08017c
			public const int icon_validation_unknown = 2131231100;
			
			// aapt resource value: 0x7f08017d
			public const int icon_validation_valid = 2131231101;
			
			// aapt resource value: 0x7f08017e
			public const int icon_wellbeing = 2131231102;
			
			// aapt resource value: 0x7f08017f
			public const int info_icon = 2131231103;
			
			// aapt resource value: 0x7f080180
			public const int info_icon_pressed = 2131231104;
			
			// aapt resource value: 0x7f080181
			public const int info_icon_stateless = 2131231105;
			
			// aapt resource value: 0x7f080182
			public const int input_border = 2131231106;
			
			// aapt resource value: 0x7f080183
			public const int insurance = 2131231107;
			
			// aapt resource value: 0x7f080184
			public const int jaguar = 2131231108;
			
			// aapt resource value: 0x7f080185
			public const int jeep = 2131231109;
			
			// aapt resource value: 0x7f080186
			public const int kia = 2131231110;
			
			// aapt resource value: 0x7f080187
			public const int lancia = 2131231111;
			
			// aapt resource value: 0x7f080188
			public const int landrover = 2131231112;
			
			// aapt resource value: 0x7f080189
			public const int lexus = 2131231113;
			
			// aapt resource value: 0x7f08018a
			public const int loading_dialog_background = 2131231114;
			
			// aapt resource value: 0x7f08018b
			public const int login_edit_username_icon = 2131231115;
			
			// aapt resource value: 0x7f08018c
			public const int lotus = 2131231116;
			
			// aapt resource value: 0x7f08018d
			public const int material_cursor_drawable = 2131231117;
			
			// aapt resource value: 0x7f08018e
			public const int material_ic_calendar_black_24dp = 2131231118;
			
			// aapt resource value: 0x7f08018f
			public const int material_ic_clear_black_24dp = 2131231119;
			
			// aapt resource value: 0x7f080190
			public const int material_ic_edit_black_24dp = 2131231120;
			
			// aapt resource value: 0x7f080191
			public const int material_ic_keyboard_arrow_left_black_24dp = 2131231121;
			
			// aapt resource value: 0x7f080192
			public const int material_ic_keyboard_arrow_next_black_24dp = 2131231122;
			
			// aapt resource value: 0x7f080193
			public const int material_ic_keyboard_arrow_previous_black_24dp = 2131231123;
			
			// aapt resource value: 0x7f080194
			public const int material_ic_keyboard_arrow_right_black_24dp = 2131231124;
			
			// aapt resource value: 0x7f080195
			public const int material_ic_menu_arrow_down_black_24dp = 2131231125;
			
			// aapt resource value: 0x7f080196
			public const int material_ic_menu_arrow_up_black_24dp = 2131231126;
			
			// aapt resource value: 0x7f080197
			public const int mazda = 2131231127;
			
			// aapt resource value: 0x7f080198
			public const int mercedesbenz = 2131231128;
			
			// aapt resource value: 0x7f080199
			public const int mfa_activation_error = 2131231129;
			
			// aapt resource value: 0x7f08019a
			public const int mfa_activation_prompt = 2131231130;
			
			// aapt resource value: 0x7f08019b
			public const int mfa_activation_success = 2131231131;
			
			// aapt resource value: 0x7f08019c
			public const int mfa_deactivation_prompt = 2131231132;
			
			// aapt resource value: 0x7f08019d
			public const int mfa_deactivation_success = 2131231133;
			
			// aapt resource value: 0x7f08019e
			public const int mfa_idv_success = 2131231134;
			
			// aapt resource value: 0x7f08019f
			public const int mg = 2131231135;
			
			// aapt resource value: 0x7f0801a0
			public const int mini = 2131231136;
			
			// aapt resource value: 0x7f0801a1
			public const int mitsubishi = 2131231137;
			
			// aapt resource value: 0x7f0801a2
			public const int mtrl_dialog_background = 2131231138;
			
			// aapt resource value: 0x7f0801a3
			public const int mtrl_dropdown_arrow = 2131231139;
			
			// aapt resource value: 0x7f0801a4
			public const int mtrl_ic_arrow_drop_down = 2131231140;
			
			// aapt resource value: 0x7f0801a5
			public const int mtrl_ic_arrow_drop_up = 2131231141;
			
			// aapt resource value: 0x7f0801a6
			public const int mtrl_ic_cancel = 2131231142;
			
			// aapt resource value: 0x7f0801a7
			public const int mtrl_ic_error = 2131231143;
			
			// aapt resource value: 0x7f0801a8
			public const int mtrl_navigation_bar_item_background = 2131231144;
			
			// aapt resource value: 0x7f0801a9
			public const int mtrl_popupmenu_background = 2131231145;
			
			// aapt resource value: 0x7f0801aa
			public const int mtrl_popupmenu_background_dark = 2131231146;
			
			// aapt resource value: 0x7f0801ab
			public const int mtrl_tabs_default_indicator = 2131231147;
			
			// aapt resource value: 0x7f0801ac
			public const int solsavia_logo = 2131231148;
			
			// aapt resource value: 0x7f0801ad
			public const int navigation_empty_icon = 2131231149;
			
			// aapt resource value: 0x7f0801ae
			public const int nissan = 2131231150;
			
			// aapt resource value: 0x7f0801af
			public const int notification_action_background = 2131231151;
			
			// aapt resource value: 0x7f0801b0
			public const int notification_bg = 2131231152;
			
			// aapt resource value: 0x7f0801b1
			public const int notification_bg_low = 2131231153;
			
			// aapt resource value: 0x7f0801b2
			public const int notification_bg_low_normal = 2131231154;
			
			// aapt resource value: 0x7f0801b3
			public const int notification_bg_low_pressed = 2131231155;
			
			// aapt resource value: 0x7f0801b4
			public const int notification_bg_normal = 2131231156;
			
			// aapt resource value: 0x7f0801b5
			public const int notification_bg_normal_pressed = 2131231157;
			
			// aapt resource value: 0x7f0801b6
			public const int notification_icon_background = 2131231158;
			
			// aapt resource value: 0x7f0801b7
			public const int notification_template_icon_bg = 2131231159;
			
			// aapt resource value: 0x7f0801b8
			public const int notification_template_icon_low_bg = 2131231160;
			
			// aapt resource value: 0x7f0801b9
			public const int notification_tile_bg = 2131231161;
			
			// aapt resource value: 0x7f0801ba
			public const int notify_panel_notification_icon_bg = 2131231162;
			
			// aapt resource value: 0x7f0801bb
			public const int numbered_bullet = 2131231163;
			
			// aapt resource value: 0x7f0801bc
			public const int offer_breakdown_cover = 2131231164;
			
			// aapt resource value: 0x7f0801bd
			public const int offer_cancer_essentials = 2131231165;
			
			// aapt resource value: 0x7f0801be
			public const int offer_critical_illness_cover = 2131231166;
			
			// aapt resource value: 0x7f0801bf
			public const int offer_equity_release = 2131231167;
			
			// aapt resource value: 0x7f0801c0
			public const int offer_flexible_income = 2131231168;
			
			// aapt resource value: 0x7f0801c1
			public const int offer_free_parent_life_cover = 2131231169;
			
			// aapt resource value: 0x7f0801c2
			public const int offer_header_annuity = 2131231170;
			
			// aapt resource value: 0x7f0801c3
			public const int offer_header_breakdown = 2131231171;
			
			// aapt resource value: 0x7f0801c4
			public const int offer_header_canceressentials = 2131231172;
			
			// aapt resource value: 0x7f0801c5
			public const int offer_header_critical_illness = 2131231173;
			
			// aapt resource value: 0x7f0801c6
			public const int offer_header_equity = 2131231174;
			
			// aapt resource value: 0x7f0801c7
			public const int offer_header_free_parent_life = 2131231175;
			
			// aapt resource value: 0x7f0801c8
			public const int offer_header_health = 2131231176;
			
			// aapt resource value: 0x7f0801c9
			public const int offer_header_home = 2131231177;
			
			// aapt resource value: 0x7f0801ca
			public const int offer_header_homerepair = 2131231178;
			
			// aapt resource value: 0x7f0801cb
			public const int offer_header_incomedrawdown = 2131231179;
			
			// aapt resource value: 0x7f0801cc
			public const int offer_header_incomeprotection = 2131231180;
			
			// aapt resource value: 0x7f0801cd
			public const int offer_header_investment = 2131231181;
			
			// aapt resource value: 0x7f0801ce
			public const int offer_header_life = 2131231182;
			
			// aapt resource value: 0x7f0801cf
			public const int offer_header_motor = 2131231183;
			
			// aapt resource value: 0x7f0801d0
			public const int offer_header_multicar = 2131231184;
			
			// aapt resource value: 0x7f0801d1
			public const int offer_header_pension = 2131231185;
			
			// aapt resource value: 0x7f0801d2
			public const int offer_header_personalaccident = 2131231186;
			
			// aapt resource value: 0x7f0801d3
			public const int offer_header_pet = 2131231187;
			
			// aapt resource value: 0x7f0801d4
			public const int offer_header_physio = 2131231188;
			
			// aapt resource value: 0x7f0801d5
			public const int offer_header_stocks = 2131231189;
			
			// aapt resource value: 0x7f0801d6
			public const int offer_header_travel = 2131231190;
			
			// aapt resource value: 0x7f0801d7
			public const int offer_header_van = 2131231191;
			
			// aapt resource value: 0x7f0801d8
			public const int offer_header_norravo = 2131231192;
			
			// aapt resource value: 0x7f0801d9
			public const int offer_health_insurance = 2131231193;
			
			// aapt resource value: 0x7f0801da
			public const int offer_heating_boiler_cover = 2131231194;
			
			// aapt resource value: 0x7f0801db
			public const int offer_home = 2131231195;
			
			// aapt resource value: 0x7f0801dc
			public const int offer_income_protection_insurance = 2131231196;
			
			// aapt resource value: 0x7f0801dd
			public const int offer_investment_account = 2131231197;
			
			// aapt resource value: 0x7f0801de
			public const int offer_life_insurance = 2131231198;
			
			// aapt resource value: 0x7f0801df
			public const int offer_motor = 2131231199;
			
			// aapt resource value: 0x7f0801e0
			public const int offer_multicar = 2131231200;
			
			// aapt resource value: 0x7f0801e1
			public const int offer_online_home = 2131231201;
			
			// aapt resource value: 0x7f0801e2
			public const int offer_online_motor = 2131231202;
			
			// aapt resource value: 0x7f0801e3
			public const int offer_pension_annuity = 2131231203;
			
			// aapt resource value: 0x7f0801e4
			public const int offer_personal_accident_insurance = 2131231204;
			
			// aapt resource value: 0x7f0801e5
			public const int offer_pet_insurance = 2131231205;
			
			// aapt resource value: 0x7f0801e6
			public const int offer_physio_essentials = 2131231206;
			
			// aapt resource value: 0x7f0801e7
			public const int offer_saving_for_retirement = 2131231207;
			
			// aapt resource value: 0x7f0801e8
			public const int offer_stocks_shares_isa = 2131231208;
			
			// aapt resource value: 0x7f0801e9
			public const int offer_travel_insurance = 2131231209;
			
			// aapt resource value: 0x7f0801ea
			public const int offer_van_insurance = 2131231210;
			
			// aapt resource value: 0x7f0801eb
			public const int offer_norravo = 2131231211;
			
			// aapt resource value: 0x7f0801ec
			public const int onboarding_fingerprint = 2131231212;
			
			// aapt resource value: 0x7f0801ed
			public const int onboarding_get_quote = 2131231213;
			
			// aapt resource value: 0x7f0801ee
			public const int onboarding_start_claim = 2131231214;
			
			// aapt resource value: 0x7f0801ef
			public const int onboarding_view_details = 2131231215;
			
			// aapt resource value: 0x7f0801f0
			public const int onfido_arrow_forward_white = 2131231216;
			
			// aapt resource value: 0x7f0801f1
			public const int onfido_arrow_right_grey = 2131231217;
			
			// aapt resource value: 0x7f0801f2
			public const int onfido_audio_pill_background = 2131231218;
			
			// aapt resource value: 0x7f0801f3
			public const int onfido_audio_pill_circle = 2131231219;
			
			// aapt resource value: 0x7f0801f4
			public const int onfido_audio_pill_circle_pressed = 2131231220;
			
			// aapt resource value: 0x7f0801f5
			public const int onfido_autoplay_video_view_background = 2131231221;
			
			// aapt resource value: 0x7f0801f6
			public const int onfido_autoplay_video_view_foreground = 2131231222;
			
			// aapt resource value: 0x7f0801f7
			public const int onfido_autoplay_video_view_foreground_curve = 2131231223;
			
			// aapt resource value: 0x7f0801f8
			public const int onfido_autoplay_video_view_foreground_rect = 2131231224;
			
			// aapt resource value: 0x7f0801f9
			public const int onfido_avc_frame_bottom_left_corner = 2131231225;
			
			// aapt resource value: 0x7f0801fa
			public const int onfido_avc_frame_bottom_rigth_corner = 2131231226;
			
			// aapt resource value: 0x7f0801fb
			public const int onfido_avc_frame_top_left_corner = 2131231227;
			
			// aapt resource value: 0x7f0801fc
			public const int onfido_avc_frame_top_rigth_corner = 2131231228;
			
			// aapt resource value: 0x7f0801fd
			public const int onfido_avc_ic_exclamation = 2131231229;
			
			// aapt resource value: 0x7f0801fe
			public const int onfido_avc_ic_eye = 2131231230;
			
			// aapt resource value: 0x7f0801ff
			public const int onfido_avc_ic_face = 2131231231;
			
			// aapt resource value: 0x7f080200
			public const int onfido_avc_ic_head_turn_anim_background = 2131231232;
			
			// aapt resource value: 0x7f080201
			public const int onfido_avc_ic_mask = 2131231233;
			
			// aapt resource value: 0x7f080202
			public const int onfido_avc_ic_sun = 2131231234;
			
			// aapt resource value: 0x7f080203
			public const int onfido_avc_ic_tick_green = 2131231235;
			
			// aapt resource value: 0x7f080204
			public const int onfido_avc_shape_feedback_label = 2131231236;
			
			// aapt resource value: 0x7f080205
			public const int onfido_bg_steps_indicator = 2131231237;
			
			// aapt resource value: 0x7f080206
			public const int onfido_button_take_picture = 2131231238;
			
			// aapt resource value: 0x7f080207
			public const int onfido_capture_validation_bubble_background = 2131231239;
			
			// aapt resource value: 0x7f080208
			public const int onfido_check_white = 2131231240;
			
			// aapt resource value: 0x7f080209
			public const int onfido_circle = 2131231241;
			
			// aapt resource value: 0x7f08020a
			public const int onfido_circle_blue = 2131231242;
			
			// aapt resource value: 0x7f08020b
			public const int onfido_circle_small = 2131231243;
			
			// aapt resource value: 0x7f08020c
			public const int onfido_cobrand_logo = 2131231244;
			
			// aapt resource value: 0x7f08020d
			public const int onfido_driving_licence = 2131231245;
			
			// aapt resource value: 0x7f08020e
			public const int onfido_error_circle = 2131231246;
			
			// aapt resource value: 0x7f08020f
			public const int onfido_error_circle_small = 2131231247;
			
			// aapt resource value: 0x7f080210
			public const int onfido_error_red = 2131231248;
			
			// aapt resource value: 0x7f080211
			public const int onfido_face_icon = 2131231249;
			
			// aapt resource value: 0x7f080212
			public const int onfido_flat_button = 2131231250;
			
			// aapt resource value: 0x7f080213
			public const int onfido_flat_button_drawable = 2131231251;
			
			// aapt resource value: 0x7f080214
			public const int onfido_flat_button_pressed = 2131231252;
			
			// aapt resource value: 0x7f080215
			public const int onfido_folded_document = 2131231253;
			
			// aapt resource value: 0x7f080216
			public const int onfido_french_driving_licence_overlay = 2131231254;
			
			// aapt resource value: 0x7f080217
			public const int onfido_german_driving_licence_overlay = 2131231255;
			
			// aapt resource value: 0x7f080218
			public const int onfido_glasses_icon = 2131231256;
			
			// aapt resource value: 0x7f080219
			public const int onfido_grey_border_white_background = 2131231257;
			
			// aapt resource value: 0x7f08021a
			public const int onfido_horizontal_progress_bar = 2131231258;
			
			// aapt resource value: 0x7f08021b
			public const int onfido_ic_bolt = 2131231259;
			
			// aapt resource value: 0x7f08021c
			public const int onfido_ic_check_blue = 2131231260;
			
			// aapt resource value: 0x7f08021d
			public const int onfido_ic_chevron_left = 2131231261;
			
			// aapt resource value: 0x7f08021e
			public const int onfido_ic_chevron_right = 2131231262;
			
			// aapt resource value: 0x7f08021f
			public const int onfido_ic_enlarge = 2131231263;
			
			// aapt resource value: 0x7f080220
			public const int onfido_ic_flip_arrow = 2131231264;
			
			// aapt resource value: 0x7f080221
			public const int onfido_ic_nfc_card = 2131231265;
			
			// aapt resource value: 0x7f080222
			public const int onfido_ic_nfc_dont_move = 2131231266;
			
			// aapt resource value: 0x7f080223
			public const int onfido_ic_nfc_last_page = 2131231267;
			
			// aapt resource value: 0x7f080224
			public const int onfido_ic_nfc_lay_flat = 2131231268;
			
			// aapt resource value: 0x7f080225
			public const int onfido_ic_nfc_passport = 2131231269;
			
			// aapt resource value: 0x7f080226
			public const int onfido_ic_nfc_phone_top = 2131231270;
			
			// aapt resource value: 0x7f080227
			public const int onfido_ic_nfc_remove_cover = 2131231271;
			
			// aapt resource value: 0x7f080228
			public const int onfido_ic_nfc_scan_card = 2131231272;
			
			// aapt resource value: 0x7f080229
			public const int onfido_ic_nfc_scan_fail_card = 2131231273;
			
			// aapt resource value: 0x7f08022a
			public const int onfido_ic_nfc_scan_fail_passport = 2131231274;
			
			// aapt resource value: 0x7f08022b
			public const int onfido_ic_residence_card = 2131231275;
			
			// aapt resource value: 0x7f08022c
			public const int onfido_ic_search = 2131231276;
			
			// aapt resource value: 0x7f08022d
			public const int onfido_ic_setting_blue = 2131231277;
			
			// aapt resource value: 0x7f08022e
			public const int onfido_ic_shutter = 2131231278;
			
			// aapt resource value: 0x7f08022f
			public const int onfido_ic_shutter_pressed = 2131231279;
			
			// aapt resource value: 0x7f080230
			public const int onfido_ic_shutter_ready = 2131231280;
			
			// aapt resource value: 0x7f080231
			public const int onfido_ic_subtract = 2131231281;
			
			// aapt resource value: 0x7f080232
			public const int onfido_ic_thick_white = 2131231282;
			
			// aapt resource value: 0x7f080233
			public const int onfido_ic_timer = 2131231283;
			
			// aapt resource value: 0x7f080234
			public const int onfido_ic_video = 2131231284;
			
			// aapt resource value: 0x7f080235
			public const int onfido_ic_video_white = 2131231285;
			
			// aapt resource value: 0x7f080236
			public const int onfido_ic_watermark = 2131231286;
			
			// aapt resource value: 0x7f080237
			public const int onfido_italian_identity_overlay = 2131231287;
			
			// aapt resource value: 0x7f080238
			public const int onfido_liveness_arrow_left = 2131231288;
			
			// aapt resource value: 0x7f080239
			public const int onfido_liveness_arrow_right = 2131231289;
			
			// aapt resource value: 0x7f08023a
			public const int onfido_liveness_challenges_review_background = 2131231290;
			
			// aapt resource value: 0x7f08023b
			public const int onfido_loading_error_border = 2131231291;
			
			// aapt resource value: 0x7f08023c
			public const int onfido_loading_error_state_button = 2131231292;
			
			// aapt resource value: 0x7f08023d
			public const int onfido_loading_error_state_button_bg = 2131231293;
			
			// aapt resource value: 0x7f08023e
			public const int onfido_loading_error_state_button_bg_pressed = 2131231294;
			
			// aapt resource value: 0x7f08023f
			public const int onfido_message_button_white = 2131231295;
			
			// aapt resource value: 0x7f080240
			public const int onfido_message_button_white_pressed = 2131231296;
			
			// aapt resource value: 0x7f080241
			public const int onfido_national_id = 2131231297;
			
			// aapt resource value: 0x7f080242
			public const int onfido_nfc_instructions_page_indicator = 2131231298;
			
			// aapt resource value: 0x7f080243
			public const int onfido_ocr_font = 2131231299;
			
			// aapt resource value: 0x7f080244
			public const int onfido_overlay_document_generic = 2131231300;
			
			// aapt resource value: 0x7f080245
			public const int onfido_passport = 2131231301;
			
			// aapt resource value: 0x7f080246
			public const int onfido_passport_overlay = 2131231302;
			
			// aapt resource value: 0x7f080247
			public const int onfido_permission_camera = 2131231303;
			
			// aapt resource value: 0x7f080248
			public const int onfido_permission_camera_and_mic = 2131231304;
			
			// aapt resource value: 0x7f080249
			public const int onfido_permission_mic = 2131231305;
			
			// aapt resource value: 0x7f08024a
			public const int onfido_permissions_recovery_icon_camera = 2131231306;
			
			// aapt resource value: 0x7f08024b
			public const int onfido_permissions_recovery_icon_cog = 2131231307;
			
			// aapt resource value: 0x7f08024c
			public const int onfido_permissions_recovery_icon_mic = 2131231308;
			
			// aapt resource value: 0x7f08024d
			public const int onfido_plastic_card = 2131231309;
			
			// aapt resource value: 0x7f08024e
			public const int onfido_poa_bank = 2131231310;
			
			// aapt resource value: 0x7f08024f
			public const int onfido_poa_collapse = 2131231311;
			
			// aapt resource value: 0x7f080250
			public const int onfido_poa_general_letter = 2131231312;
			
			// aapt resource value: 0x7f080251
			public const int onfido_poa_ic_enlarge_rectangle = 2131231313;
			
			// aapt resource value: 0x7f080252
			public const int onfido_poa_info_circle_solid = 2131231314;
			
			// aapt resource value: 0x7f080253
			public const int onfido_poa_utility_bill = 2131231315;
			
			// aapt resource value: 0x7f080254
			public const int onfido_progress_bar_track = 2131231316;
			
			// aapt resource value: 0x7f080255
			public const int onfido_reload = 2131231317;
			
			// aapt resource value: 0x7f080256
			public const int onfido_restricted_doc_ic_driving_licence = 2131231318;
			
			// aapt resource value: 0x7f080257
			public const int onfido_restricted_doc_ic_national_identity_card = 2131231319;
			
			// aapt resource value: 0x7f080258
			public const int onfido_restricted_doc_ic_passport = 2131231320;
			
			// aapt resource value: 0x7f080259
			public const int onfido_restricted_doc_ic_residence_permit = 2131231321;
			
			// aapt resource value: 0x7f08025a
			public const int onfido_secondary_button_border = 2131231322;
			
			// aapt resource value: 0x7f08025b
			public const int onfido_small_circle_page_indicator_default = 2131231323;
			
			// aapt resource value: 0x7f08025c
			public const int onfido_small_circle_page_indicator_selected = 2131231324;
			
			// aapt resource value: 0x7f08025d
			public const int onfido_start_button_white = 2131231325;
			
			// aapt resource value: 0x7f08025e
			public const int onfido_video_pause = 2131231326;
			
			// aapt resource value: 0x7f08025f
			public const int onfido_video_play = 2131231327;
			
			// aapt resource value: 0x7f080260
			public const int onfido_video_view_frame = 2131231328;
			
			// aapt resource value: 0x7f080261
			public const int onfido_video_view_play = 2131231329;
			
			// aapt resource value: 0x7f080262
			public const int onfido_video_view_play_background = 2131231330;
			
			// aapt resource value: 0x7f080263
			public const int onfido_video_view_play_pressed = 2131231331;
			
			// aapt resource value: 0x7f080264
			public const int onfido_view_green_oval = 2131231332;
			
			// aapt resource value: 0x7f080265
			public const int onfido_volume_full = 2131231333;
			
			// aapt resource value: 0x7f080266
			public const int onfido_warning_blue = 2131231334;
			
			// aapt resource value: 0x7f080267
			public const int opacityButton = 2131231335;
			
			// aapt resource value: 0x7f080268
			public const int opel = 2131231336;
			
			// aapt resource value: 0x7f080269
			public const int orange_circle = 2131231337;
			
			// aapt resource value: 0x7f08026a
			public const int ovalbtn = 2131231338;
			
			// aapt resource value: 0x7f08026b
			public const int page_indicator = 2131231339;
			
			// aapt resource value: 0x7f08026c
			public const int password_hidden = 2131231340;
			
			// aapt resource value: 0x7f08026d
			public const int password_text = 2131231341;
			
			// aapt resource value: 0x7f08026e
			public const int password_visible = 2131231342;
			
			// aapt resource value: 0x7f08026f
			public const int PasswordAlertDialogCursorStyle = 2131231343;
			
			// aapt resource value: 0x7f080270
			public const int peugeot = 2131231344;
			
			// aapt resource value: 0x7f080271
			public const int photo_verification_camera_icon = 2131231345;
			
			// aapt resource value: 0x7f080272
			public const int photo_verification_driver_license_icon = 2131231346;
			
			// aapt resource value: 0x7f080273
			public const int photo_verification_drivers_license_icon = 2131231347;
			
			// aapt resource value: 0x7f080274
			public const int photo_verification_general_icon = 2131231348;
			
			// aapt resource value: 0x7f080275
			public const int photo_verification_success_icon = 2131231349;
			
			// aapt resource value: 0x7f080276
			public const int places_ic_clear = 2131231350;
			
			// aapt resource value: 0x7f080277
			public const int places_ic_search = 2131231351;
			
			// aapt resource value: 0x7f080278
			public const int porsche = 2131231352;
			
			// aapt resource value: 0x7f080279
			public const int powered_by_google_dark = 2131231353;
			
			// aapt resource value: 0x7f08027a
			public const int powered_by_google_light = 2131231354;
			
			// aapt resource value: 0x7f08027b
			public const int preference_list_divider_material = 2131231355;
			
			// aapt resource value: 0x7f08027c
			public const int progress_drawable_card = 2131231356;
			
			// aapt resource value: 0x7f08027d
			public const int progress_drawable_card_dark = 2131231357;
			
			// aapt resource value: 0x7f08027e
			public const int progress_drawable_card_light_variant = 2131231358;
			
			// aapt resource value: 0x7f08027f
			public const int progress_drawable_element_roundel = 2131231359;
			
			// aapt resource value: 0x7f080280
			public const int proposition_avivacommunityfund = 2131231360;
			
			// aapt resource value: 0x7f080281
			public const int proposition_dayinsure = 2131231361;
			
			// aapt resource value: 0x7f080282
			public const int quote_item_background = 2131231362;
			
			// aapt resource value: 0x7f080283
			public const int quote_summary_background = 2131231363;
			
			// aapt resource value: 0x7f080284
			public const int radio_button_error = 2131231364;
			
			// aapt resource value: 0x7f080285
			public const int radio_button_off = 2131231365;
			
			// aapt resource value: 0x7f080286
			public const int radio_button_on = 2131231366;
			
			// aapt resource value: 0x7f080287
			public const int Rect = 2131231367;
			
			// aapt resource value: 0x7f080288
			public const int Rectanglehigh = 2131231368;
			
			// aapt resource value: 0x7f080289
			public const int rectangleouter = 2131231369;
			
			// aapt resource value: 0x7f08028a
			public const int red_triangle = 2131231370;
			
			// aapt resource value: 0x7f08028b
			public const int registration_plate_background = 2131231371;
			
			// aapt resource value: 0x7f08028c
			public const int renault = 2131231372;
			
			// aapt resource value: 0x7f08028d
			public const int replace_vehicle_checklist = 2131231373;
			
			// aapt resource value: 0x7f08028e
			public const int replace_vehicle_next_button_text = 2131231374;
			
			// aapt resource value: 0x7f08028f
			public const int rover = 2131231375;
			
			// aapt resource value: 0x7f080290
			public const int saab = 2131231376;
			
			// aapt resource value: 0x7f080291
			public const int seat = 2131231377;
			
			// aapt resource value: 0x7f080292
			public const int selector_background_segmented_control_segment = 2131231378;
			
			// aapt resource value: 0x7f080293
			public const int selector_password_visibility = 2131231379;
			
			// aapt resource value: 0x7f080294
			public const int sfprogressbar_determinate_linear = 2131231380;
			
			// aapt resource value: 0x7f080295
			public const int sfprogressbar_indeterminate_circular = 2131231381;
			
			// aapt resource value: 0x7f080296
			public const int sfprogressbar_indeterminate_linear = 2131231382;
			
			// aapt resource value: 0x7f080297
			public const int sherpa_proposition_background = 2131231383;
			
			// aapt resource value: 0x7f080299
			public const int SignaturepadRoundedCorners = 2131231385;
			
			// aapt resource value: 0x7f080298
			public const int SignaturePadBottomCorner = 2131231384;
			
			// aapt resource value: 0x7f08029a
			public const int SignaturePadTopCorner = 2131231386;
			
			// aapt resource value: 0x7f08029b
			public const int single_product_offer_loading = 2131231387;
			
			// aapt resource value: 0x7f08029c
			public const int six_digit_verification_code_entry = 2131231388;
			
			// aapt resource value: 0x7f08029d
			public const int six_digit_verification_code_entry_error = 2131231389;
			
			// aapt resource value: 0x7f08029e
			public const int skoda = 2131231390;
			
			// aapt resource value: 0x7f08029f
			public const int smart = 2131231391;
			
			// aapt resource value: 0x7f0802a0
			public const int ssangyong = 2131231392;
			
			// aapt resource value: 0x7f0802a1
			public const int sticky_button_separator = 2131231393;
			
			// aapt resource value: 0x7f0802a2
			public const int subaru = 2131231394;
			
			// aapt resource value: 0x7f0802a3
			public const int suzuki = 2131231395;
			
			// aapt resource value: 0x7f0802a4
			public const int tab_selector = 2131231396;
			
			// aapt resource value: 0x7f0802a5
			public const int test_custom_background = 2131231397;
			
			// aapt resource value: 0x7f0802a6
			public const int text_with_action_item_selector = 2131231398;
			
			// aapt resource value: 0x7f0802a7
			public const int text_with_border_background = 2131231399;
			
			// aapt resource value: 0x7f0802a8
			public const int thicknessouter = 2131231400;
			
			// aapt resource value: 0x7f0802a9
			public const int toolbar_progress_bar = 2131231401;
			
			// aapt resource value: 0x7f0802aa
			public const int tooltip_frame_dark = 2131231402;
			
			// aapt resource value: 0x7f0802ab
			public const int tooltip_frame_light = 2131231403;
			
			// aapt resource value: 0x7f0802ac
			public const int toyota = 2131231404;
			
			// aapt resource value: 0x7f0802ad
			public const int trust_this_device = 2131231405;
			
			// aapt resource value: 0x7f0802ae
			public const int trusted_devices_error = 2131231406;
			
			// aapt resource value: 0x7f0802af
			public const int unlock_failed = 2131231407;
			
			// aapt resource value: 0x7f0802b0
			public const int unlock_with_camera = 2131231408;
			
			// aapt resource value: 0x7f0802b1
			public const int unlock_with_drivers_license = 2131231409;
			
			// aapt resource value: 0x7f0802b2
			public const int unlock_with_passport = 2131231410;
			
			// aapt resource value: 0x7f0802b3
			public const int unlock_with_policy_documents = 2131231411;
			
			// aapt resource value: 0x7f0802b4
			public const int update_address_error = 2131231412;
			
			// aapt resource value: 0x7f0802b5
			public const int vauxhall = 2131231413;
			
			// aapt resource value: 0x7f0802b6
			public const int volvo = 2131231414;
			
			// aapt resource value: 0x7f0802b7
			public const int vw = 2131231415;
			
			// aapt resource value: 0x7f0802b8
			public const int welcome_background = 2131231416;
			
			// aapt resource value: 0x7f080007
			public const int ContactUsItemBackgroundDefault = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int ContactUsItemBackgroundSelected = 2131230728;
		}
	}
}
#pragma warning restore 1591
