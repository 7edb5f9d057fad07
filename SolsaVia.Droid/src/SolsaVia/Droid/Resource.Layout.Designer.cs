#pragma warning disable 1591

namespace SolsaVia.Droid {
	
	
	public partial class Resource {
		
		public partial class Layout {
			
			/// <summary>Layout _a3ds2_view_challenge_container</summary>
			public const int a3ds2_view_challenge_container = 2131558400;
			
			/// <summary>Layout _a3ds2_view_challenge_html_container</summary>
			public const int a3ds2_view_challenge_html_container = 2131558401;
			
			/// <summary>Layout _a3ds2_view_challenge_loading</summary>
			public const int a3ds2_view_challenge_loading = 2131558402;
			
			/// <summary>Layout _a3ds2_view_challenge_native_container</summary>
			public const int a3ds2_view_challenge_native_container = 2131558403;
			
			/// <summary>Layout _a3ds2_view_challenge_out_of_band</summary>
			public const int a3ds2_view_challenge_out_of_band = 2131558404;
			
			/// <summary>Layout _a3ds2_view_challenge_select</summary>
			public const int a3ds2_view_challenge_select = 2131558405;
			
			/// <summary>Layout _a3ds2_view_challenge_text</summary>
			public const int a3ds2_view_challenge_text = 2131558406;
			
			/// <summary>Layout _a3ds2_view_multi_select_item</summary>
			public const int a3ds2_view_multi_select_item = 2131558407;
			
			/// <summary>Layout _a3ds2_view_single_select_item</summary>
			public const int a3ds2_view_single_select_item = 2131558408;
			
			/// <summary>Layout _a3ds2_widget_expandable_info_text</summary>
			public const int a3ds2_widget_expandable_info_text = 2131558409;
			
			/// <summary>Layout _a3ds2_widget_progress_dialog</summary>
			public const int a3ds2_widget_progress_dialog = 2131558410;
			
			/// <summary>Layout _a3ds2_widget_toolbar</summary>
			public const int a3ds2_widget_toolbar = 2131558411;
			
			/// <summary>Layout _abc_action_bar_title_item</summary>
			public const int abc_action_bar_title_item = 2131558412;
			
			/// <summary>Layout _abc_action_bar_up_container</summary>
			public const int abc_action_bar_up_container = 2131558413;
			
			/// <summary>Layout _abc_action_menu_item_layout</summary>
			public const int abc_action_menu_item_layout = 2131558414;
			
			/// <summary>Layout _abc_action_menu_layout</summary>
			public const int abc_action_menu_layout = 2131558415;
			
			/// <summary>Layout _abc_action_mode_bar</summary>
			public const int abc_action_mode_bar = 2131558416;
			
			/// <summary>Layout _abc_action_mode_close_item_material</summary>
			public const int abc_action_mode_close_item_material = 2131558417;
			
			/// <summary>Layout _abc_activity_chooser_view</summary>
			public const int abc_activity_chooser_view = 2131558418;
			
			/// <summary>Layout _abc_activity_chooser_view_list_item</summary>
			public const int abc_activity_chooser_view_list_item = 2131558419;
			
			/// <summary>Layout _abc_alert_dialog_button_bar_material</summary>
			public const int abc_alert_dialog_button_bar_material = 2131558420;
			
			/// <summary>Layout _abc_alert_dialog_material</summary>
			public const int abc_alert_dialog_material = 2131558421;
			
			/// <summary>Layout _abc_alert_dialog_title_material</summary>
			public const int abc_alert_dialog_title_material = 2131558422;
			
			/// <summary>Layout _abc_cascading_menu_item_layout</summary>
			public const int abc_cascading_menu_item_layout = 2131558423;
			
			/// <summary>Layout _abc_dialog_title_material</summary>
			public const int abc_dialog_title_material = 2131558424;
			
			/// <summary>Layout _abc_expanded_menu_layout</summary>
			public const int abc_expanded_menu_layout = 2131558425;
			
			/// <summary>Layout _abc_list_menu_item_checkbox</summary>
			public const int abc_list_menu_item_checkbox = 2131558426;
			
			/// <summary>Layout _abc_list_menu_item_icon</summary>
			public const int abc_list_menu_item_icon = 2131558427;
			
			/// <summary>Layout _abc_list_menu_item_layout</summary>
			public const int abc_list_menu_item_layout = 2131558428;
			
			/// <summary>Layout _abc_list_menu_item_radio</summary>
			public const int abc_list_menu_item_radio = 2131558429;
			
			/// <summary>Layout _abc_popup_menu_header_item_layout</summary>
			public const int abc_popup_menu_header_item_layout = 2131558430;
			
			/// <summary>Layout _abc_popup_menu_item_layout</summary>
			public const int abc_popup_menu_item_layout = 2131558431;
			
			/// <summary>Layout _abc_screen_content_include</summary>
			public const int abc_screen_content_include = 2131558432;
			
			/// <summary>Layout _abc_screen_simple</summary>
			public const int abc_screen_simple = 2131558433;
			
			/// <summary>Layout _abc_screen_simple_overlay_action_mode</summary>
			public const int abc_screen_simple_overlay_action_mode = 2131558434;
			
			/// <summary>Layout _abc_screen_toolbar</summary>
			public const int abc_screen_toolbar = 2131558435;
			
			/// <summary>Layout _abc_search_dropdown_item_icons_2line</summary>
			public const int abc_search_dropdown_item_icons_2line = 2131558436;
			
			/// <summary>Layout _abc_search_view</summary>
			public const int abc_search_view = 2131558437;
			
			/// <summary>Layout _abc_select_dialog_material</summary>
			public const int abc_select_dialog_material = 2131558438;
			
			/// <summary>Layout _abc_tooltip</summary>
			public const int abc_tooltip = 2131558439;
			
			/// <summary>Layout _accordion_expandable_view</summary>
			public const int accordion_expandable_view = 2131558440;
			
			/// <summary>Layout _account_help_view</summary>
			public const int account_help_view = 2131558441;
			
			/// <summary>Layout _account_locked_password_reset_prompt_view</summary>
			public const int account_locked_password_reset_prompt_view = 2131558442;
			
			/// <summary>Layout _account_locked_view</summary>
			public const int account_locked_view = 2131558443;
			
			/// <summary>Layout _action_layout_badge</summary>
			public const int action_layout_badge = 2131558444;
			
			/// <summary>Layout _action_sheet</summary>
			public const int action_sheet = 2131558445;
			
			/// <summary>Layout _action_sheet_negative_item</summary>
			public const int action_sheet_negative_item = 2131558446;
			
			/// <summary>Layout _action_sheet_neutral_item</summary>
			public const int action_sheet_neutral_item = 2131558447;
			
			/// <summary>Layout _activity_recognition_view</summary>
			public const int activity_recognition_view = 2131558448;
			
			/// <summary>Layout _add_beneficiary_child_view</summary>
			public const int add_beneficiary_child_view = 2131558449;
			
			/// <summary>Layout _add_beneficiary_view</summary>
			public const int add_beneficiary_view = 2131558450;
			
			/// <summary>Layout _additional_detail_item</summary>
			public const int additional_detail_item = 2131558451;
			
			/// <summary>Layout _additional_detail_list_view</summary>
			public const int additional_detail_list_view = 2131558452;
			
			/// <summary>Layout _additional_policy_view</summary>
			public const int additional_policy_view = 2131558453;
			
			/// <summary>Layout _animated_splashscreen_view</summary>
			public const int animated_splashscreen_view = 2131558454;
			
			/// <summary>Layout _annotationlayout</summary>
			public const int annotationlayout = 2131558455;
			
			/// <summary>Layout _app_bar</summary>
			public const int app_bar = 2131558456;
			
			/// <summary>Layout _app_faqs_view</summary>
			public const int app_faqs_view = 2131558457;
			
			/// <summary>Layout _app_toolbar</summary>
			public const int app_toolbar = 2131558458;
			
			/// <summary>Layout _app_update_required_view</summary>
			public const int app_update_required_view = 2131558459;
			
			/// <summary>Layout _assumptions_view</summary>
			public const int assumptions_view = 2131558460;
			
			/// <summary>Layout _bellalin_online_motor_change_date_view</summary>
			public const int bellalin_online_motor_change_date_view = 2131558461;
			
			/// <summary>Layout _bellalin_online_motor_claim_view</summary>
			public const int bellalin_online_motor_claim_view = 2131558462;
			
			/// <summary>Layout _bellalin_online_motor_cover_and_excesses_view</summary>
			public const int bellalin_online_motor_cover_and_excesses_view = 2131558463;
			
			/// <summary>Layout _bellalin_online_motor_detail_tab_view</summary>
			public const int bellalin_online_motor_detail_tab_view = 2131558464;
			
			/// <summary>Layout _bellalin_online_motor_detail_view</summary>
			public const int bellalin_online_motor_detail_view = 2131558465;
			
			/// <summary>Layout _bellalin_online_motor_manage_tab_view</summary>
			public const int bellalin_online_motor_manage_tab_view = 2131558466;
			
			/// <summary>Layout _bellalin_online_motor_vehicles_and_drivers_view</summary>
			public const int bellalin_online_motor_vehicles_and_drivers_view = 2131558467;
			
			/// <summary>Layout _bellalin_plus_home_claims_view</summary>
			public const int bellalin_plus_home_claims_view = 2131558468;
			
			/// <summary>Layout _bellalin_plus_motor_claims_view</summary>
			public const int bellalin_plus_motor_claims_view = 2131558469;
			
			/// <summary>Layout _bellalin_plus_travel_claims_view</summary>
			public const int bellalin_plus_travel_claims_view = 2131558470;
			
			/// <summary>Layout _base_contact_us_detail_view</summary>
			public const int base_contact_us_detail_view = 2131558471;
			
			/// <summary>Layout _base_detail_view</summary>
			public const int base_detail_view = 2131558472;
			
			/// <summary>Layout _base_product_detail_view</summary>
			public const int base_product_detail_view = 2131558473;
			
			/// <summary>Layout _battery_optimization_view</summary>
			public const int battery_optimization_view = 2131558474;
			
			/// <summary>Layout _beneficiaries_success_child_view</summary>
			public const int beneficiaries_success_child_view = 2131558475;
			
			/// <summary>Layout _beneficiaries_success_view</summary>
			public const int beneficiaries_success_view = 2131558476;
			
			/// <summary>Layout _biometrics_settings_child_view</summary>
			public const int biometrics_settings_child_view = 2131558477;
			
			/// <summary>Layout _book_guidance_call_view</summary>
			public const int book_guidance_call_view = 2131558478;
			
			/// <summary>Layout _bookmarkListRow</summary>
			public const int bookmarkListRow = 2131558479;
			
			/// <summary>Layout _bookmarkToolbar</summary>
			public const int bookmarkToolbar = 2131558480;
			
			/// <summary>Layout _bottom_sheet</summary>
			public const int bottom_sheet = 2131558481;
			
			/// <summary>Layout _bottom_sheet_option</summary>
			public const int bottom_sheet_option = 2131558482;
			
			/// <summary>Layout _bottomhomelayout</summary>
			public const int bottomhomelayout = 2131558483;
			
			/// <summary>Layout _brand_logo</summary>
			public const int brand_logo = 2131558484;
			
			/// <summary>Layout _browser_actions_context_menu_page</summary>
			public const int browser_actions_context_menu_page = 2131558485;
			
			/// <summary>Layout _browser_actions_context_menu_row</summary>
			public const int browser_actions_context_menu_row = 2131558486;
			
			/// <summary>Layout _BuildingsCoverDetailView</summary>
			public const int BuildingsCoverDetailView = 2131558487;
			
			/// <summary>Layout _bulleted_entry_view</summary>
			public const int bulleted_entry_view = 2131558488;
			
			/// <summary>Layout _button_call</summary>
			public const int button_call = 2131558489;
			
			/// <summary>Layout _button_primary</summary>
			public const int button_primary = 2131558490;
			
			/// <summary>Layout _button_primary_dark</summary>
			public const int button_primary_dark = 2131558491;
			
			/// <summary>Layout _button_secondary</summary>
			public const int button_secondary = 2131558492;
			
			/// <summary>Layout _button_tertiary</summary>
			public const int button_tertiary = 2131558493;
			
			/// <summary>Layout _cant_find_address_child_view</summary>
			public const int cant_find_address_child_view = 2131558494;
			
			/// <summary>Layout _cant_find_address_view</summary>
			public const int cant_find_address_view = 2131558495;
			
			/// <summary>Layout _card_view</summary>
			public const int card_view = 2131558496;
			
			/// <summary>Layout _carousel_item_view</summary>
			public const int carousel_item_view = 2131558497;
			
			/// <summary>Layout _carousel_view</summary>
			public const int carousel_view = 2131558498;
			
			/// <summary>Layout _change_address_child_view</summary>
			public const int change_address_child_view = 2131558499;
			
			/// <summary>Layout _change_address_view</summary>
			public const int change_address_view = 2131558500;
			
			/// <summary>Layout _changes_confirmed_view</summary>
			public const int changes_confirmed_view = 2131558501;
			
			/// <summary>Layout _chart_layout</summary>
			public const int chart_layout = 2131558502;
			
			/// <summary>Layout _chart_legend</summary>
			public const int chart_legend = 2131558503;
			
			/// <summary>Layout _chart_legend_item</summary>
			public const int chart_legend_item = 2131558504;
			
			/// <summary>Layout _claim_header_view</summary>
			public const int claim_header_view = 2131558505;
			
			/// <summary>Layout _clickable_list_item</summary>
			public const int clickable_list_item = 2131558506;
			
			/// <summary>Layout _colorpickerlayout</summary>
			public const int colorpickerlayout = 2131558507;
			
			/// <summary>Layout _colorwidthselectorlayout</summary>
			public const int colorwidthselectorlayout = 2131558508;
			
			/// <summary>Layout _communication_center_footer_view_holder</summary>
			public const int communication_center_footer_view_holder = 2131558509;
			
			/// <summary>Layout _communication_center_message_detail_view</summary>
			public const int communication_center_message_detail_view = 2131558510;
			
			/// <summary>Layout _communication_center_message_view_holder</summary>
			public const int communication_center_message_view_holder = 2131558511;
			
			/// <summary>Layout _communication_center_view</summary>
			public const int communication_center_view = 2131558512;
			
			/// <summary>Layout _confirm_address_child_view</summary>
			public const int confirm_address_child_view = 2131558513;
			
			/// <summary>Layout _confirm_address_view</summary>
			public const int confirm_address_view = 2131558514;
			
			/// <summary>Layout _confirm_vehicle_footer_view</summary>
			public const int confirm_vehicle_footer_view = 2131558515;
			
			/// <summary>Layout _confirm_vehicle_item_view</summary>
			public const int confirm_vehicle_item_view = 2131558516;
			
			/// <summary>Layout _confirm_vehicle_view</summary>
			public const int confirm_vehicle_view = 2131558517;
			
			/// <summary>Layout _consent_view</summary>
			public const int consent_view = 2131558518;
			
			/// <summary>Layout _contact_info_card</summary>
			public const int contact_info_card = 2131558519;
			
			/// <summary>Layout _contact_us_complaints_view</summary>
			public const int contact_us_complaints_view = 2131558520;
			
			/// <summary>Layout _contact_us_detail_multiple_number_section</summary>
			public const int contact_us_detail_multiple_number_section = 2131558521;
			
			/// <summary>Layout _contact_us_detail_single_number_section</summary>
			public const int contact_us_detail_single_number_section = 2131558522;
			
			/// <summary>Layout _contact_us_detail_view</summary>
			public const int contact_us_detail_view = 2131558523;
			
			/// <summary>Layout _contact_us_item</summary>
			public const int contact_us_item = 2131558524;
			
			/// <summary>Layout _contact_us_view</summary>
			public const int contact_us_view = 2131558525;
			
			/// <summary>Layout _ContentsCoverDetailView</summary>
			public const int ContentsCoverDetailView = 2131558526;
			
			/// <summary>Layout _conversation_option_view_holder</summary>
			public const int conversation_option_view_holder = 2131558527;
			
			/// <summary>Layout _conversation_prompt_view_holder</summary>
			public const int conversation_prompt_view_holder = 2131558528;
			
			/// <summary>Layout _create_account_view</summary>
			public const int create_account_view = 2131558529;
			
			/// <summary>Layout _critical_illness_claim_view</summary>
			public const int critical_illness_claim_view = 2131558530;
			
			/// <summary>Layout _critical_illness_contact_us_detail_view</summary>
			public const int critical_illness_contact_us_detail_view = 2131558531;
			
			/// <summary>Layout _custom_dialog</summary>
			public const int custom_dialog = 2131558532;
			
			/// <summary>Layout _custom_tooltip</summary>
			public const int custom_tooltip = 2131558533;
			
			/// <summary>Layout _date_of_change_view</summary>
			public const int date_of_change_view = 2131558534;
			
			/// <summary>Layout _date_selection_view</summary>
			public const int date_selection_view = 2131558535;
			
			/// <summary>Layout _day_insure_buffer_view</summary>
			public const int day_insure_buffer_view = 2131558536;
			
			/// <summary>Layout _deceased_customer_child_view</summary>
			public const int deceased_customer_child_view = 2131558537;
			
			/// <summary>Layout _deceased_customer_view</summary>
			public const int deceased_customer_view = 2131558538;
			
			/// <summary>Layout _delete_account_child_view</summary>
			public const int delete_account_child_view = 2131558539;
			
			/// <summary>Layout _delete_account_overview_child_view</summary>
			public const int delete_account_overview_child_view = 2131558540;
			
			/// <summary>Layout _delete_account_overview_view</summary>
			public const int delete_account_overview_view = 2131558541;
			
			/// <summary>Layout _delete_account_success_child_view</summary>
			public const int delete_account_success_child_view = 2131558542;
			
			/// <summary>Layout _delete_account_success_view</summary>
			public const int delete_account_success_view = 2131558543;
			
			/// <summary>Layout _delete_account_view</summary>
			public const int delete_account_view = 2131558544;
			
			/// <summary>Layout _design_bottom_navigation_item</summary>
			public const int design_bottom_navigation_item = 2131558545;
			
			/// <summary>Layout _design_bottom_sheet_dialog</summary>
			public const int design_bottom_sheet_dialog = 2131558546;
			
			/// <summary>Layout _design_layout_snackbar</summary>
			public const int design_layout_snackbar = 2131558547;
			
			/// <summary>Layout _design_layout_snackbar_include</summary>
			public const int design_layout_snackbar_include = 2131558548;
			
			/// <summary>Layout _design_layout_tab_icon</summary>
			public const int design_layout_tab_icon = 2131558549;
			
			/// <summary>Layout _design_layout_tab_text</summary>
			public const int design_layout_tab_text = 2131558550;
			
			/// <summary>Layout _design_menu_item_action_area</summary>
			public const int design_menu_item_action_area = 2131558551;
			
			/// <summary>Layout _design_navigation_item</summary>
			public const int design_navigation_item = 2131558552;
			
			/// <summary>Layout _design_navigation_item_header</summary>
			public const int design_navigation_item_header = 2131558553;
			
			/// <summary>Layout _design_navigation_item_separator</summary>
			public const int design_navigation_item_separator = 2131558554;
			
			/// <summary>Layout _design_navigation_item_subheader</summary>
			public const int design_navigation_item_subheader = 2131558555;
			
			/// <summary>Layout _design_navigation_menu</summary>
			public const int design_navigation_menu = 2131558556;
			
			/// <summary>Layout _design_navigation_menu_item</summary>
			public const int design_navigation_menu_item = 2131558557;
			
			/// <summary>Layout _design_text_input_end_icon</summary>
			public const int design_text_input_end_icon = 2131558558;
			
			/// <summary>Layout _design_text_input_start_icon</summary>
			public const int design_text_input_start_icon = 2131558559;
			
			/// <summary>Layout _details_call_to_action</summary>
			public const int details_call_to_action = 2131558560;
			
			/// <summary>Layout _details_call_to_action_item</summary>
			public const int details_call_to_action_item = 2131558561;
			
			/// <summary>Layout _details_collapsing_header_view</summary>
			public const int details_collapsing_header_view = 2131558562;
			
			/// <summary>Layout _details_header</summary>
			public const int details_header = 2131558563;
			
			/// <summary>Layout _details_information_call_to_action_footer</summary>
			public const int details_information_call_to_action_footer = 2131558564;
			
			/// <summary>Layout _details_information_clickable_item</summary>
			public const int details_information_clickable_item = 2131558565;
			
			/// <summary>Layout _details_information_clickable_section</summary>
			public const int details_information_clickable_section = 2131558566;
			
			/// <summary>Layout _details_information_contact_us_view</summary>
			public const int details_information_contact_us_view = 2131558567;
			
			/// <summary>Layout _details_information_divider</summary>
			public const int details_information_divider = 2131558568;
			
			/// <summary>Layout _details_information_expandable_text_view</summary>
			public const int details_information_expandable_text_view = 2131558569;
			
			/// <summary>Layout _details_information_home_section_header</summary>
			public const int details_information_home_section_header = 2131558570;
			
			/// <summary>Layout _details_information_item</summary>
			public const int details_information_item = 2131558571;
			
			/// <summary>Layout _details_information_item_two_titles_two_values</summary>
			public const int details_information_item_two_titles_two_values = 2131558572;
			
			/// <summary>Layout _details_information_item_with_link</summary>
			public const int details_information_item_with_link = 2131558573;
			
			/// <summary>Layout _details_information_motor_section_header</summary>
			public const int details_information_motor_section_header = 2131558574;
			
			/// <summary>Layout _details_information_section_header</summary>
			public const int details_information_section_header = 2131558575;
			
			/// <summary>Layout _details_status</summary>
			public const int details_status = 2131558576;
			
			/// <summary>Layout _details_view</summary>
			public const int details_view = 2131558577;
			
			/// <summary>Layout _device_management_view</summary>
			public const int device_management_view = 2131558578;
			
			/// <summary>Layout _dialogListViewRow</summary>
			public const int dialogListViewRow = 2131558579;
			
			/// <summary>Layout _display_data_animated_card_view</summary>
			public const int display_data_animated_card_view = 2131558580;
			
			/// <summary>Layout _display_data_buffer_bullet_view</summary>
			public const int display_data_buffer_bullet_view = 2131558581;
			
			/// <summary>Layout _display_data_buffer_clickable_section_view</summary>
			public const int display_data_buffer_clickable_section_view = 2131558582;
			
			/// <summary>Layout _display_data_buffer_cover_option_view</summary>
			public const int display_data_buffer_cover_option_view = 2131558583;
			
			/// <summary>Layout _display_data_buffer_discount_section_view</summary>
			public const int display_data_buffer_discount_section_view = 2131558584;
			
			/// <summary>Layout _display_data_buffer_divider_view</summary>
			public const int display_data_buffer_divider_view = 2131558585;
			
			/// <summary>Layout _display_data_buffer_header_view</summary>
			public const int display_data_buffer_header_view = 2131558586;
			
			/// <summary>Layout _display_data_buffer_paragraph_with_header_view</summary>
			public const int display_data_buffer_paragraph_with_header_view = 2131558587;
			
			/// <summary>Layout _display_data_buffer_paragraph_with_link_view</summary>
			public const int display_data_buffer_paragraph_with_link_view = 2131558588;
			
			/// <summary>Layout _display_data_buffer_paragraph_without_header_view</summary>
			public const int display_data_buffer_paragraph_without_header_view = 2131558589;
			
			/// <summary>Layout _display_data_buffer_positive_tick_view</summary>
			public const int display_data_buffer_positive_tick_view = 2131558590;
			
			/// <summary>Layout _display_data_buffer_section_header_view</summary>
			public const int display_data_buffer_section_header_view = 2131558591;
			
			/// <summary>Layout _display_data_buffer_terms_and_conditions_view</summary>
			public const int display_data_buffer_terms_and_conditions_view = 2131558592;
			
			/// <summary>Layout _display_data_buffer_user_action_view</summary>
			public const int display_data_buffer_user_action_view = 2131558593;
			
			/// <summary>Layout _display_data_card_view</summary>
			public const int display_data_card_view = 2131558594;
			
			/// <summary>Layout _display_data_carousel_recycler_view</summary>
			public const int display_data_carousel_recycler_view = 2131558595;
			
			/// <summary>Layout _display_data_carousel_view</summary>
			public const int display_data_carousel_view = 2131558596;
			
			/// <summary>Layout _display_data_divider_view</summary>
			public const int display_data_divider_view = 2131558597;
			
			/// <summary>Layout _display_data_documents_future_documents_view</summary>
			public const int display_data_documents_future_documents_view = 2131558598;
			
			/// <summary>Layout _display_data_documents_item_view</summary>
			public const int display_data_documents_item_view = 2131558599;
			
			/// <summary>Layout _display_data_documents_section_spacer_view</summary>
			public const int display_data_documents_section_spacer_view = 2131558600;
			
			/// <summary>Layout _display_data_documents_view_all_view</summary>
			public const int display_data_documents_view_all_view = 2131558601;
			
			/// <summary>Layout _display_data_financial_card_view</summary>
			public const int display_data_financial_card_view = 2131558602;
			
			/// <summary>Layout _display_data_header_view</summary>
			public const int display_data_header_view = 2131558603;
			
			/// <summary>Layout _display_data_header_with_title_view</summary>
			public const int display_data_header_with_title_view = 2131558604;
			
			/// <summary>Layout _display_data_input_switch_view</summary>
			public const int display_data_input_switch_view = 2131558605;
			
			/// <summary>Layout _display_data_list_section_header_view</summary>
			public const int display_data_list_section_header_view = 2131558606;
			
			/// <summary>Layout _display_data_low_priority_message_view</summary>
			public const int display_data_low_priority_message_view = 2131558607;
			
			/// <summary>Layout _display_data_message_view</summary>
			public const int display_data_message_view = 2131558608;
			
			/// <summary>Layout _display_data_offer_header_view</summary>
			public const int display_data_offer_header_view = 2131558609;
			
			/// <summary>Layout _display_data_offer_template_view</summary>
			public const int display_data_offer_template_view = 2131558610;
			
			/// <summary>Layout _display_data_platform_account_card_view</summary>
			public const int display_data_platform_account_card_view = 2131558611;
			
			/// <summary>Layout _display_data_proposition_view</summary>
			public const int display_data_proposition_view = 2131558612;
			
			/// <summary>Layout _display_data_skeleton_card_view</summary>
			public const int display_data_skeleton_card_view = 2131558613;
			
			/// <summary>Layout _display_data_static_image_card_view</summary>
			public const int display_data_static_image_card_view = 2131558614;
			
			/// <summary>Layout _display_data_unsupported_products_message_view</summary>
			public const int display_data_unsupported_products_message_view = 2131558615;
			
			/// <summary>Layout _display_previous_year_data_documents_item_view</summary>
			public const int display_previous_year_data_documents_item_view = 2131558616;
			
			/// <summary>Layout _documents_view</summary>
			public const int documents_view = 2131558617;
			
			/// <summary>Layout _dpa_unlock_options_view</summary>
			public const int dpa_unlock_options_view = 2131558618;
			
			/// <summary>Layout _dpa_unlock_photo_options_view</summary>
			public const int dpa_unlock_photo_options_view = 2131558619;
			
			/// <summary>Layout _dpa_unlock_result_view</summary>
			public const int dpa_unlock_result_view = 2131558620;
			
			/// <summary>Layout _edit_beneficiary_child_view</summary>
			public const int edit_beneficiary_child_view = 2131558621;
			
			/// <summary>Layout _edit_beneficiary_view</summary>
			public const int edit_beneficiary_view = 2131558622;
			
			/// <summary>Layout _editannotationlayout</summary>
			public const int editannotationlayout = 2131558623;
			
			/// <summary>Layout _element_action_chip_view</summary>
			public const int element_action_chip_view = 2131558624;
			
			/// <summary>Layout _element_adyen_card_details_view</summary>
			public const int element_adyen_card_details_view = 2131558625;
			
			/// <summary>Layout _element_animation</summary>
			public const int element_animation = 2131558626;
			
			/// <summary>Layout _element_banner_view</summary>
			public const int element_banner_view = 2131558627;
			
			/// <summary>Layout _element_based_alert_popup</summary>
			public const int element_based_alert_popup = 2131558628;
			
			/// <summary>Layout _element_beneficiary_view</summary>
			public const int element_beneficiary_view = 2131558629;
			
			/// <summary>Layout _element_call_action</summary>
			public const int element_call_action = 2131558630;
			
			/// <summary>Layout _element_card_additional_policies_view</summary>
			public const int element_card_additional_policies_view = 2131558631;
			
			/// <summary>Layout _element_card_financial_call_to_action_group_view</summary>
			public const int element_card_financial_call_to_action_group_view = 2131558632;
			
			/// <summary>Layout _element_card_financial_call_to_action_view</summary>
			public const int element_card_financial_call_to_action_view = 2131558633;
			
			/// <summary>Layout _element_check_box_view</summary>
			public const int element_check_box_view = 2131558634;
			
			/// <summary>Layout _element_colored_edge_container</summary>
			public const int element_colored_edge_container = 2131558635;
			
			/// <summary>Layout _element_confirmable_text</summary>
			public const int element_confirmable_text = 2131558636;
			
			/// <summary>Layout _element_contextual_info_view</summary>
			public const int element_contextual_info_view = 2131558637;
			
			/// <summary>Layout _element_contextual_notification_view</summary>
			public const int element_contextual_notification_view = 2131558638;
			
			/// <summary>Layout _element_contextual_status_label_view</summary>
			public const int element_contextual_status_label_view = 2131558639;
			
			/// <summary>Layout _element_data_lookup</summary>
			public const int element_data_lookup = 2131558640;
			
			/// <summary>Layout _element_date_input</summary>
			public const int element_date_input = 2131558641;
			
			/// <summary>Layout _element_details_action</summary>
			public const int element_details_action = 2131558642;
			
			/// <summary>Layout _element_device</summary>
			public const int element_device = 2131558643;
			
			/// <summary>Layout _element_divider</summary>
			public const int element_divider = 2131558644;
			
			/// <summary>Layout _element_editable_beneficiary_view</summary>
			public const int element_editable_beneficiary_view = 2131558645;
			
			/// <summary>Layout _element_editable_value_view</summary>
			public const int element_editable_value_view = 2131558646;
			
			/// <summary>Layout _element_empty_state_card</summary>
			public const int element_empty_state_card = 2131558647;
			
			/// <summary>Layout _element_expandable</summary>
			public const int element_expandable = 2131558648;
			
			/// <summary>Layout _element_factsheet_action</summary>
			public const int element_factsheet_action = 2131558649;
			
			/// <summary>Layout _element_free_text_input_view</summary>
			public const int element_free_text_input_view = 2131558650;
			
			/// <summary>Layout _element_horizontal_action_bar_view</summary>
			public const int element_horizontal_action_bar_view = 2131558651;
			
			/// <summary>Layout _element_image_text</summary>
			public const int element_image_text = 2131558652;
			
			/// <summary>Layout _element_image_view</summary>
			public const int element_image_view = 2131558653;
			
			/// <summary>Layout _element_input_form_action_view</summary>
			public const int element_input_form_action_view = 2131558654;
			
			/// <summary>Layout _element_interactive_text_input_view</summary>
			public const int element_interactive_text_input_view = 2131558655;
			
			/// <summary>Layout _element_large_action_selector_view</summary>
			public const int element_large_action_selector_view = 2131558656;
			
			/// <summary>Layout _element_large_action_view</summary>
			public const int element_large_action_view = 2131558657;
			
			/// <summary>Layout _element_large_action_with_animation_view</summary>
			public const int element_large_action_with_animation_view = 2131558658;
			
			/// <summary>Layout _element_large_action_with_image_view</summary>
			public const int element_large_action_with_image_view = 2131558659;
			
			/// <summary>Layout _element_link_with_icon_view</summary>
			public const int element_link_with_icon_view = 2131558660;
			
			/// <summary>Layout _element_links</summary>
			public const int element_links = 2131558661;
			
			/// <summary>Layout _element_links_with_leading_image_view</summary>
			public const int element_links_with_leading_image_view = 2131558662;
			
			/// <summary>Layout _element_list_selectable_view</summary>
			public const int element_list_selectable_view = 2131558663;
			
			/// <summary>Layout _element_notification_panel_view</summary>
			public const int element_notification_panel_view = 2131558664;
			
			/// <summary>Layout _element_open_hours</summary>
			public const int element_open_hours = 2131558665;
			
			/// <summary>Layout _element_pdf_action</summary>
			public const int element_pdf_action = 2131558666;
			
			/// <summary>Layout _element_percentage_input_view</summary>
			public const int element_percentage_input_view = 2131558667;
			
			/// <summary>Layout _element_picker_drop_down_item_view</summary>
			public const int element_picker_drop_down_item_view = 2131558668;
			
			/// <summary>Layout _element_picker_item_view</summary>
			public const int element_picker_item_view = 2131558669;
			
			/// <summary>Layout _element_picker_view</summary>
			public const int element_picker_view = 2131558670;
			
			/// <summary>Layout _element_picker_with_text_and_icon_view</summary>
			public const int element_picker_with_text_and_icon_view = 2131558671;
			
			/// <summary>Layout _element_preference_action_view</summary>
			public const int element_preference_action_view = 2131558672;
			
			/// <summary>Layout _element_prioritized_title_value_view</summary>
			public const int element_prioritized_title_value_view = 2131558673;
			
			/// <summary>Layout _element_product_header_view</summary>
			public const int element_product_header_view = 2131558674;
			
			/// <summary>Layout _element_product_premium_view</summary>
			public const int element_product_premium_view = 2131558675;
			
			/// <summary>Layout _element_progress_indicator_view</summary>
			public const int element_progress_indicator_view = 2131558676;
			
			/// <summary>Layout _element_progress_view</summary>
			public const int element_progress_view = 2131558677;
			
			/// <summary>Layout _element_projection_table_view</summary>
			public const int element_projection_table_view = 2131558678;
			
			/// <summary>Layout _element_radio_button_selection_card_group_view</summary>
			public const int element_radio_button_selection_card_group_view = 2131558679;
			
			/// <summary>Layout _element_radio_button_selection_card_view</summary>
			public const int element_radio_button_selection_card_view = 2131558680;
			
			/// <summary>Layout _element_round_action_view</summary>
			public const int element_round_action_view = 2131558681;
			
			/// <summary>Layout _element_roundel_view</summary>
			public const int element_roundel_view = 2131558682;
			
			/// <summary>Layout _element_search_input_input</summary>
			public const int element_search_input_input = 2131558683;
			
			/// <summary>Layout _element_segmented_control_view</summary>
			public const int element_segmented_control_view = 2131558684;
			
			/// <summary>Layout _element_selectable_large_icon_view</summary>
			public const int element_selectable_large_icon_view = 2131558685;
			
			/// <summary>Layout _element_selectable_list_item_view</summary>
			public const int element_selectable_list_item_view = 2131558686;
			
			/// <summary>Layout _element_statable_list_view</summary>
			public const int element_statable_list_view = 2131558687;
			
			/// <summary>Layout _element_step_counter</summary>
			public const int element_step_counter = 2131558688;
			
			/// <summary>Layout _element_step_overview</summary>
			public const int element_step_overview = 2131558689;
			
			/// <summary>Layout _element_switch_input</summary>
			public const int element_switch_input = 2131558690;
			
			/// <summary>Layout _element_tabs</summary>
			public const int element_tabs = 2131558691;
			
			/// <summary>Layout _element_telephone_input_view</summary>
			public const int element_telephone_input_view = 2131558692;
			
			/// <summary>Layout _element_text</summary>
			public const int element_text = 2131558693;
			
			/// <summary>Layout _element_text_action_view</summary>
			public const int element_text_action_view = 2131558694;
			
			/// <summary>Layout _element_text_input</summary>
			public const int element_text_input = 2131558695;
			
			/// <summary>Layout _element_text_with_leading_image_view</summary>
			public const int element_text_with_leading_image_view = 2131558696;
			
			/// <summary>Layout _element_timeline</summary>
			public const int element_timeline = 2131558697;
			
			/// <summary>Layout _element_title_pill_view</summary>
			public const int element_title_pill_view = 2131558698;
			
			/// <summary>Layout _element_title_value</summary>
			public const int element_title_value = 2131558699;
			
			/// <summary>Layout _element_title_value_card</summary>
			public const int element_title_value_card = 2131558700;
			
			/// <summary>Layout _element_title_value_pair_view</summary>
			public const int element_title_value_pair_view = 2131558701;
			
			/// <summary>Layout _element_title_value_with_action_view</summary>
			public const int element_title_value_with_action_view = 2131558702;
			
			/// <summary>Layout _element_undo_view</summary>
			public const int element_undo_view = 2131558703;
			
			/// <summary>Layout _element_validated_text_input</summary>
			public const int element_validated_text_input = 2131558704;
			
			/// <summary>Layout _element_wellbeing_library_card_view</summary>
			public const int element_wellbeing_library_card_view = 2131558705;
			
			/// <summary>Layout _embedded_html_view</summary>
			public const int embedded_html_view = 2131558706;
			
			/// <summary>Layout _enter_pin_view</summary>
			public const int enter_pin_view = 2131558707;
			
			/// <summary>Layout _enter_value_view</summary>
			public const int enter_value_view = 2131558708;
			
			/// <summary>Layout _estimated_values_view</summary>
			public const int estimated_values_view = 2131558709;
			
			/// <summary>Layout _expand_button</summary>
			public const int expand_button = 2131558710;
			
			/// <summary>Layout _expandable_text_child_view</summary>
			public const int expandable_text_child_view = 2131558711;
			
			/// <summary>Layout _expandable_text_group_title_view</summary>
			public const int expandable_text_group_title_view = 2131558712;
			
			/// <summary>Layout _expandable_text_section_title_view</summary>
			public const int expandable_text_section_title_view = 2131558713;
			
			/// <summary>Layout _explore_view</summary>
			public const int explore_view = 2131558714;
			
			/// <summary>Layout _fast_track_registration_view</summary>
			public const int fast_track_registration_view = 2131558715;
			
			/// <summary>Layout _fingerprint_dialog_layout</summary>
			public const int fingerprint_dialog_layout = 2131558716;
			
			/// <summary>Layout _footer_item</summary>
			public const int footer_item = 2131558717;
			
			/// <summary>Layout _formfieldButtonLayout</summary>
			public const int formfieldButtonLayout = 2131558718;
			
			/// <summary>Layout _peltavia_contact_us_detail_view</summary>
			public const int peltavia_contact_us_detail_view = 2131558719;
			
			/// <summary>Layout _fund_detail_view</summary>
			public const int fund_detail_view = 2131558720;
			
			/// <summary>Layout _fund_information</summary>
			public const int fund_information = 2131558721;
			
			/// <summary>Layout _fund_information_dialog_fragment</summary>
			public const int fund_information_dialog_fragment = 2131558722;
			
			/// <summary>Layout _future_of_your_pension_view</summary>
			public const int future_of_your_pension_view = 2131558723;
			
			/// <summary>Layout _get_a_quote_header</summary>
			public const int get_a_quote_header = 2131558724;
			
			/// <summary>Layout _group_account_card_footer</summary>
			public const int group_account_card_footer = 2131558725;
			
			/// <summary>Layout _group_account_card_header</summary>
			public const int group_account_card_header = 2131558726;
			
			/// <summary>Layout _group_account_detail_view</summary>
			public const int group_account_detail_view = 2131558727;
			
			/// <summary>Layout _help_pension_retirement_age_view</summary>
			public const int help_pension_retirement_age_view = 2131558728;
			
			/// <summary>Layout _help_pension_single_payment_view</summary>
			public const int help_pension_single_payment_view = 2131558729;
			
			/// <summary>Layout _help_pension_view</summary>
			public const int help_pension_view = 2131558730;
			
			/// <summary>Layout _help_policy_child_view</summary>
			public const int help_policy_child_view = 2131558731;
			
			/// <summary>Layout _home_claim_child_view</summary>
			public const int home_claim_child_view = 2131558732;
			
			/// <summary>Layout _home_claim_data_disclaimer_view</summary>
			public const int home_claim_data_disclaimer_view = 2131558733;
			
			/// <summary>Layout _home_claim_view</summary>
			public const int home_claim_view = 2131558734;
			
			/// <summary>Layout _home_view</summary>
			public const int home_view = 2131558735;
			
			/// <summary>Layout _HomeProductDetailView</summary>
			public const int HomeProductDetailView = 2131558736;
			
			/// <summary>Layout _how_funds_are_invested_view</summary>
			public const int how_funds_are_invested_view = 2131558737;
			
			/// <summary>Layout _how_you_got_here_view</summary>
			public const int how_you_got_here_view = 2131558738;
			
			/// <summary>Layout _image_frame</summary>
			public const int image_frame = 2131558739;
			
			/// <summary>Layout _installment_view</summary>
			public const int installment_view = 2131558740;
			
			/// <summary>Layout _investment_bond_detail_view</summary>
			public const int investment_bond_detail_view = 2131558741;
			
			/// <summary>Layout _journey_detail_view</summary>
			public const int journey_detail_view = 2131558742;
			
			/// <summary>Layout _keeper_owner_view</summary>
			public const int keeper_owner_view = 2131558743;
			
			/// <summary>Layout _listViewRow</summary>
			public const int listViewRow = 2131558744;
			
			/// <summary>Layout _loading_dialog</summary>
			public const int loading_dialog = 2131558745;
			
			/// <summary>Layout _location_always_permission_view</summary>
			public const int location_always_permission_view = 2131558746;
			
			/// <summary>Layout _location_permission_view</summary>
			public const int location_permission_view = 2131558747;
			
			/// <summary>Layout _login_view</summary>
			public const int login_view = 2131558748;
			
			/// <summary>Layout _logout_view</summary>
			public const int logout_view = 2131558749;
			
			/// <summary>Layout _loyalty_view</summary>
			public const int loyalty_view = 2131558750;
			
			/// <summary>Layout _make_payments_view</summary>
			public const int make_payments_view = 2131558751;
			
			/// <summary>Layout _manage_beneficiaries_child_view</summary>
			public const int manage_beneficiaries_child_view = 2131558752;
			
			/// <summary>Layout _manage_beneficiaries_footer_view</summary>
			public const int manage_beneficiaries_footer_view = 2131558753;
			
			/// <summary>Layout _manage_beneficiaries_view</summary>
			public const int manage_beneficiaries_view = 2131558754;
			
			/// <summary>Layout _material_chip_input_combo</summary>
			public const int material_chip_input_combo = 2131558755;
			
			/// <summary>Layout _material_clock_display</summary>
			public const int material_clock_display = 2131558756;
			
			/// <summary>Layout _material_clock_display_divider</summary>
			public const int material_clock_display_divider = 2131558757;
			
			/// <summary>Layout _material_clock_period_toggle</summary>
			public const int material_clock_period_toggle = 2131558758;
			
			/// <summary>Layout _material_clock_period_toggle_land</summary>
			public const int material_clock_period_toggle_land = 2131558759;
			
			/// <summary>Layout _material_clockface_textview</summary>
			public const int material_clockface_textview = 2131558760;
			
			/// <summary>Layout _material_clockface_view</summary>
			public const int material_clockface_view = 2131558761;
			
			/// <summary>Layout _material_radial_view_group</summary>
			public const int material_radial_view_group = 2131558762;
			
			/// <summary>Layout _material_textinput_timepicker</summary>
			public const int material_textinput_timepicker = 2131558763;
			
			/// <summary>Layout _material_time_chip</summary>
			public const int material_time_chip = 2131558764;
			
			/// <summary>Layout _material_time_input</summary>
			public const int material_time_input = 2131558765;
			
			/// <summary>Layout _material_timepicker</summary>
			public const int material_timepicker = 2131558766;
			
			/// <summary>Layout _material_timepicker_dialog</summary>
			public const int material_timepicker_dialog = 2131558767;
			
			/// <summary>Layout _material_timepicker_textinput_display</summary>
			public const int material_timepicker_textinput_display = 2131558768;
			
			/// <summary>Layout _menu_item_with_badge</summary>
			public const int menu_item_with_badge = 2131558769;
			
			/// <summary>Layout _mfa_activation_complete_view</summary>
			public const int mfa_activation_complete_view = 2131558770;
			
			/// <summary>Layout _mfa_activation_prompt_dpa_unlock_view</summary>
			public const int mfa_activation_prompt_dpa_unlock_view = 2131558771;
			
			/// <summary>Layout _mfa_activation_prompt_dpaunlock_child_view</summary>
			public const int mfa_activation_prompt_dpaunlock_child_view = 2131558772;
			
			/// <summary>Layout _mfa_activation_prompt_view</summary>
			public const int mfa_activation_prompt_view = 2131558773;
			
			/// <summary>Layout _mfa_activation_start_view</summary>
			public const int mfa_activation_start_view = 2131558774;
			
			/// <summary>Layout _mfa_activation_verify_view</summary>
			public const int mfa_activation_verify_view = 2131558775;
			
			/// <summary>Layout _mfa_deactivation_verify_view</summary>
			public const int mfa_deactivation_verify_view = 2131558776;
			
			/// <summary>Layout _mfa_deactivation_view</summary>
			public const int mfa_deactivation_view = 2131558777;
			
			/// <summary>Layout _mfa_help_view</summary>
			public const int mfa_help_view = 2131558778;
			
			/// <summary>Layout _mfa_password_reset_verify_view</summary>
			public const int mfa_password_reset_verify_view = 2131558779;
			
			/// <summary>Layout _mfa_settings_change_number_child_view</summary>
			public const int mfa_settings_change_number_child_view = 2131558780;
			
			/// <summary>Layout _mfa_settings_change_number_view</summary>
			public const int mfa_settings_change_number_view = 2131558781;
			
			/// <summary>Layout _mfa_settings_child_view</summary>
			public const int mfa_settings_child_view = 2131558782;
			
			/// <summary>Layout _mfa_settings_view</summary>
			public const int mfa_settings_view = 2131558783;
			
			/// <summary>Layout _mfa_verify_login_view</summary>
			public const int mfa_verify_login_view = 2131558784;
			
			/// <summary>Layout _more_from_your_pension_view</summary>
			public const int more_from_your_pension_view = 2131558785;
			
			/// <summary>Layout _moreoptionslayout</summary>
			public const int moreoptionslayout = 2131558786;
			
			/// <summary>Layout _motor_claims_view</summary>
			public const int motor_claims_view = 2131558787;
			
			/// <summary>Layout _mtrl_alert_dialog</summary>
			public const int mtrl_alert_dialog = 2131558788;
			
			/// <summary>Layout _mtrl_alert_dialog_actions</summary>
			public const int mtrl_alert_dialog_actions = 2131558789;
			
			/// <summary>Layout _mtrl_alert_dialog_title</summary>
			public const int mtrl_alert_dialog_title = 2131558790;
			
			/// <summary>Layout _mtrl_alert_select_dialog_item</summary>
			public const int mtrl_alert_select_dialog_item = 2131558791;
			
			/// <summary>Layout _mtrl_alert_select_dialog_multichoice</summary>
			public const int mtrl_alert_select_dialog_multichoice = 2131558792;
			
			/// <summary>Layout _mtrl_alert_select_dialog_singlechoice</summary>
			public const int mtrl_alert_select_dialog_singlechoice = 2131558793;
			
			/// <summary>Layout _mtrl_calendar_day</summary>
			public const int mtrl_calendar_day = 2131558794;
			
			/// <summary>Layout _mtrl_calendar_day_of_week</summary>
			public const int mtrl_calendar_day_of_week = 2131558795;
			
			/// <summary>Layout _mtrl_calendar_days_of_week</summary>
			public const int mtrl_calendar_days_of_week = 2131558796;
			
			/// <summary>Layout _mtrl_calendar_horizontal</summary>
			public const int mtrl_calendar_horizontal = 2131558797;
			
			/// <summary>Layout _mtrl_calendar_month</summary>
			public const int mtrl_calendar_month = 2131558798;
			
			/// <summary>Layout _mtrl_calendar_month_labeled</summary>
			public const int mtrl_calendar_month_labeled = 2131558799;
			
			/// <summary>Layout _mtrl_calendar_month_navigation</summary>
			public const int mtrl_calendar_month_navigation = 2131558800;
			
			/// <summary>Layout _mtrl_calendar_months</summary>
			public const int mtrl_calendar_months = 2131558801;
			
			/// <summary>Layout _mtrl_calendar_vertical</summary>
			public const int mtrl_calendar_vertical = 2131558802;
			
			/// <summary>Layout _mtrl_calendar_year</summary>
			public const int mtrl_calendar_year = 2131558803;
			
			/// <summary>Layout _mtrl_layout_snackbar</summary>
			public const int mtrl_layout_snackbar = 2131558804;
			
			/// <summary>Layout _mtrl_layout_snackbar_include</summary>
			public const int mtrl_layout_snackbar_include = 2131558805;
			
			/// <summary>Layout _mtrl_navigation_rail_item</summary>
			public const int mtrl_navigation_rail_item = 2131558806;
			
			/// <summary>Layout _mtrl_picker_actions</summary>
			public const int mtrl_picker_actions = 2131558807;
			
			/// <summary>Layout _mtrl_picker_dialog</summary>
			public const int mtrl_picker_dialog = 2131558808;
			
			/// <summary>Layout _mtrl_picker_fullscreen</summary>
			public const int mtrl_picker_fullscreen = 2131558809;
			
			/// <summary>Layout _mtrl_picker_header_dialog</summary>
			public const int mtrl_picker_header_dialog = 2131558810;
			
			/// <summary>Layout _mtrl_picker_header_fullscreen</summary>
			public const int mtrl_picker_header_fullscreen = 2131558811;
			
			/// <summary>Layout _mtrl_picker_header_selection_text</summary>
			public const int mtrl_picker_header_selection_text = 2131558812;
			
			/// <summary>Layout _mtrl_picker_header_title_text</summary>
			public const int mtrl_picker_header_title_text = 2131558813;
			
			/// <summary>Layout _mtrl_picker_header_toggle</summary>
			public const int mtrl_picker_header_toggle = 2131558814;
			
			/// <summary>Layout _mtrl_picker_text_input_date</summary>
			public const int mtrl_picker_text_input_date = 2131558815;
			
			/// <summary>Layout _mtrl_picker_text_input_date_range</summary>
			public const int mtrl_picker_text_input_date_range = 2131558816;
			
			/// <summary>Layout _mydrive_activation_holding_view</summary>
			public const int mydrive_activation_holding_view = 2131558817;
			
			/// <summary>Layout _mydrive_activation_result_view</summary>
			public const int mydrive_activation_result_view = 2131558818;
			
			/// <summary>Layout _mydrive_component_score_view</summary>
			public const int mydrive_component_score_view = 2131558819;
			
			/// <summary>Layout _mydrive_deactivate_view</summary>
			public const int mydrive_deactivate_view = 2131558820;
			
			/// <summary>Layout _mydrive_insight_detail_view</summary>
			public const int mydrive_insight_detail_view = 2131558821;
			
			/// <summary>Layout _mydrive_insight_item_view</summary>
			public const int mydrive_insight_item_view = 2131558822;
			
			/// <summary>Layout _mydrive_insights_detail_score_view</summary>
			public const int mydrive_insights_detail_score_view = 2131558823;
			
			/// <summary>Layout _mydrive_insights_overall_view</summary>
			public const int mydrive_insights_overall_view = 2131558824;
			
			/// <summary>Layout _mydrive_insights_tab_view</summary>
			public const int mydrive_insights_tab_view = 2131558825;
			
			/// <summary>Layout _mydrive_introduction_overlay_view</summary>
			public const int mydrive_introduction_overlay_view = 2131558826;
			
			/// <summary>Layout _mydrive_journey_item</summary>
			public const int mydrive_journey_item = 2131558827;
			
			/// <summary>Layout _mydrive_journeys_tab_view</summary>
			public const int mydrive_journeys_tab_view = 2131558828;
			
			/// <summary>Layout _mydrive_onboarding_item_view</summary>
			public const int mydrive_onboarding_item_view = 2131558829;
			
			/// <summary>Layout _mydrive_onboarding_view</summary>
			public const int mydrive_onboarding_view = 2131558830;
			
			/// <summary>Layout _mydrive_overview_progress_view</summary>
			public const int mydrive_overview_progress_view = 2131558831;
			
			/// <summary>Layout _mydrive_overview_view</summary>
			public const int mydrive_overview_view = 2131558832;
			
			/// <summary>Layout _mydrive_score_summary_view</summary>
			public const int mydrive_score_summary_view = 2131558833;
			
			/// <summary>Layout _mydrive_score_tab_view</summary>
			public const int mydrive_score_tab_view = 2131558834;
			
			/// <summary>Layout _mydrive_settings_view</summary>
			public const int mydrive_settings_view = 2131558835;
			
			/// <summary>Layout _mydrive_terms_and_conditions_view</summary>
			public const int mydrive_terms_and_conditions_view = 2131558836;
			
			/// <summary>Layout _navigationhubview</summary>
			public const int navigationhubview = 2131558837;
			
			/// <summary>Layout _new_business_offer_tab_view</summary>
			public const int new_business_offer_tab_view = 2131558838;
			
			/// <summary>Layout _new_business_offer_view_pager</summary>
			public const int new_business_offer_view_pager = 2131558839;
			
			/// <summary>Layout _new_business_quote_summary_divider_view</summary>
			public const int new_business_quote_summary_divider_view = 2131558840;
			
			/// <summary>Layout _new_business_quote_summary_header_view</summary>
			public const int new_business_quote_summary_header_view = 2131558841;
			
			/// <summary>Layout _new_business_quote_summary_section_header_view</summary>
			public const int new_business_quote_summary_section_header_view = 2131558842;
			
			/// <summary>Layout _new_business_quote_summary_title_value_view</summary>
			public const int new_business_quote_summary_title_value_view = 2131558843;
			
			/// <summary>Layout _new_business_quote_summary_view</summary>
			public const int new_business_quote_summary_view = 2131558844;
			
			/// <summary>Layout _no_policies_view</summary>
			public const int no_policies_view = 2131558845;
			
			/// <summary>Layout _notification_action</summary>
			public const int notification_action = 2131558846;
			
			/// <summary>Layout _notification_action_tombstone</summary>
			public const int notification_action_tombstone = 2131558847;
			
			/// <summary>Layout _notification_media_action</summary>
			public const int notification_media_action = 2131558848;
			
			/// <summary>Layout _notification_media_cancel_action</summary>
			public const int notification_media_cancel_action = 2131558849;
			
			/// <summary>Layout _notification_template_big_media</summary>
			public const int notification_template_big_media = 2131558850;
			
			/// <summary>Layout _notification_template_big_media_custom</summary>
			public const int notification_template_big_media_custom = 2131558851;
			
			/// <summary>Layout _notification_template_big_media_narrow</summary>
			public const int notification_template_big_media_narrow = 2131558852;
			
			/// <summary>Layout _notification_template_big_media_narrow_custom</summary>
			public const int notification_template_big_media_narrow_custom = 2131558853;
			
			/// <summary>Layout _notification_template_custom_big</summary>
			public const int notification_template_custom_big = 2131558854;
			
			/// <summary>Layout _notification_template_icon_group</summary>
			public const int notification_template_icon_group = 2131558855;
			
			/// <summary>Layout _notification_template_lines_media</summary>
			public const int notification_template_lines_media = 2131558856;
			
			/// <summary>Layout _notification_template_media</summary>
			public const int notification_template_media = 2131558857;
			
			/// <summary>Layout _notification_template_media_custom</summary>
			public const int notification_template_media_custom = 2131558858;
			
			/// <summary>Layout _notification_template_part_chronometer</summary>
			public const int notification_template_part_chronometer = 2131558859;
			
			/// <summary>Layout _notification_template_part_time</summary>
			public const int notification_template_part_time = 2131558860;
			
			/// <summary>Layout _offer_buffer_view</summary>
			public const int offer_buffer_view = 2131558861;
			
			/// <summary>Layout _offer_eligibility_criteria_view</summary>
			public const int offer_eligibility_criteria_view = 2131558862;
			
			/// <summary>Layout _offers_van_cover_type_view</summary>
			public const int offers_van_cover_type_view = 2131558863;
			
			/// <summary>Layout _onfido_activity_capture</summary>
			public const int onfido_activity_capture = 2131558864;
			
			/// <summary>Layout _onfido_activity_capture_refactored</summary>
			public const int onfido_activity_capture_refactored = 2131558865;
			
			/// <summary>Layout _onfido_activity_onfido</summary>
			public const int onfido_activity_onfido = 2131558866;
			
			/// <summary>Layout _onfido_auto_player_video_view</summary>
			public const int onfido_auto_player_video_view = 2131558867;
			
			/// <summary>Layout _onfido_avc_fragment_confirmation</summary>
			public const int onfido_avc_fragment_confirmation = 2131558868;
			
			/// <summary>Layout _onfido_avc_fragment_host</summary>
			public const int onfido_avc_fragment_host = 2131558869;
			
			/// <summary>Layout _onfido_avc_fragment_intro</summary>
			public const int onfido_avc_fragment_intro = 2131558870;
			
			/// <summary>Layout _onfido_avc_fragment_no_face_detected</summary>
			public const int onfido_avc_fragment_no_face_detected = 2131558871;
			
			/// <summary>Layout _onfido_avc_fragment_upload</summary>
			public const int onfido_avc_fragment_upload = 2131558872;
			
			/// <summary>Layout _onfido_avc_fragment_upload_error</summary>
			public const int onfido_avc_fragment_upload_error = 2131558873;
			
			/// <summary>Layout _onfido_avc_view_face_alignment</summary>
			public const int onfido_avc_view_face_alignment = 2131558874;
			
			/// <summary>Layout _onfido_avc_view_feedback_label</summary>
			public const int onfido_avc_view_feedback_label = 2131558875;
			
			/// <summary>Layout _onfido_avc_view_head_turn_anim</summary>
			public const int onfido_avc_view_head_turn_anim = 2131558876;
			
			/// <summary>Layout _onfido_avc_view_head_turn_completed</summary>
			public const int onfido_avc_view_head_turn_completed = 2131558877;
			
			/// <summary>Layout _onfido_avc_view_head_turn_guidance</summary>
			public const int onfido_avc_view_head_turn_guidance = 2131558878;
			
			/// <summary>Layout _onfido_avc_view_head_turn_tick_icon</summary>
			public const int onfido_avc_view_head_turn_tick_icon = 2131558879;
			
			/// <summary>Layout _onfido_bullet_step_view</summary>
			public const int onfido_bullet_step_view = 2131558880;
			
			/// <summary>Layout _onfido_bullet_view</summary>
			public const int onfido_bullet_view = 2131558881;
			
			/// <summary>Layout _onfido_button</summary>
			public const int onfido_button = 2131558882;
			
			/// <summary>Layout _onfido_capture_button_picture</summary>
			public const int onfido_capture_button_picture = 2131558883;
			
			/// <summary>Layout _onfido_capture_button_video</summary>
			public const int onfido_capture_button_video = 2131558884;
			
			/// <summary>Layout _onfido_capture_validation_bubble</summary>
			public const int onfido_capture_validation_bubble = 2131558885;
			
			/// <summary>Layout _onfido_challenge_digits</summary>
			public const int onfido_challenge_digits = 2131558886;
			
			/// <summary>Layout _onfido_challenge_movement</summary>
			public const int onfido_challenge_movement = 2131558887;
			
			/// <summary>Layout _onfido_challenge_review_digits</summary>
			public const int onfido_challenge_review_digits = 2131558888;
			
			/// <summary>Layout _onfido_challenge_review_movement</summary>
			public const int onfido_challenge_review_movement = 2131558889;
			
			/// <summary>Layout _onfido_circular_imageview</summary>
			public const int onfido_circular_imageview = 2131558890;
			
			/// <summary>Layout _onfido_confirmation_step_buttons</summary>
			public const int onfido_confirmation_step_buttons = 2131558891;
			
			/// <summary>Layout _onfido_confirmation_step_buttons_horizontal</summary>
			public const int onfido_confirmation_step_buttons_horizontal = 2131558892;
			
			/// <summary>Layout _onfido_confirmation_step_buttons_vertical</summary>
			public const int onfido_confirmation_step_buttons_vertical = 2131558893;
			
			/// <summary>Layout _onfido_country_search_empty_state</summary>
			public const int onfido_country_search_empty_state = 2131558894;
			
			/// <summary>Layout _onfido_document_capture_view_layout</summary>
			public const int onfido_document_capture_view_layout = 2131558895;
			
			/// <summary>Layout _onfido_document_selection_button</summary>
			public const int onfido_document_selection_button = 2131558896;
			
			/// <summary>Layout _onfido_dummy_accessibility_view</summary>
			public const int onfido_dummy_accessibility_view = 2131558897;
			
			/// <summary>Layout _onfido_elem_country_selection</summary>
			public const int onfido_elem_country_selection = 2131558898;
			
			/// <summary>Layout _onfido_elem_country_selection_header</summary>
			public const int onfido_elem_country_selection_header = 2131558899;
			
			/// <summary>Layout _onfido_fragment_active_video_capture</summary>
			public const int onfido_fragment_active_video_capture = 2131558900;
			
			/// <summary>Layout _onfido_fragment_bulleted_message</summary>
			public const int onfido_fragment_bulleted_message = 2131558901;
			
			/// <summary>Layout _onfido_fragment_country_selection</summary>
			public const int onfido_fragment_country_selection = 2131558902;
			
			/// <summary>Layout _onfido_fragment_document_selection</summary>
			public const int onfido_fragment_document_selection = 2131558903;
			
			/// <summary>Layout _onfido_fragment_empty</summary>
			public const int onfido_fragment_empty = 2131558904;
			
			/// <summary>Layout _onfido_fragment_final</summary>
			public const int onfido_fragment_final = 2131558905;
			
			/// <summary>Layout _onfido_fragment_flow_capture</summary>
			public const int onfido_fragment_flow_capture = 2131558906;
			
			/// <summary>Layout _onfido_fragment_flow_capture_check</summary>
			public const int onfido_fragment_flow_capture_check = 2131558907;
			
			/// <summary>Layout _onfido_fragment_flow_capture_info</summary>
			public const int onfido_fragment_flow_capture_info = 2131558908;
			
			/// <summary>Layout _onfido_fragment_flow_capture_result</summary>
			public const int onfido_fragment_flow_capture_result = 2131558909;
			
			/// <summary>Layout _onfido_fragment_flow_info</summary>
			public const int onfido_fragment_flow_info = 2131558910;
			
			/// <summary>Layout _onfido_fragment_flow_progress</summary>
			public const int onfido_fragment_flow_progress = 2131558911;
			
			/// <summary>Layout _onfido_fragment_liveness_confirmation</summary>
			public const int onfido_fragment_liveness_confirmation = 2131558912;
			
			/// <summary>Layout _onfido_fragment_liveness_intro</summary>
			public const int onfido_fragment_liveness_intro = 2131558913;
			
			/// <summary>Layout _onfido_fragment_message</summary>
			public const int onfido_fragment_message = 2131558914;
			
			/// <summary>Layout _onfido_fragment_nfc_permission</summary>
			public const int onfido_fragment_nfc_permission = 2131558915;
			
			/// <summary>Layout _onfido_fragment_nfc_scan</summary>
			public const int onfido_fragment_nfc_scan = 2131558916;
			
			/// <summary>Layout _onfido_fragment_nfc_scan_fail</summary>
			public const int onfido_fragment_nfc_scan_fail = 2131558917;
			
			/// <summary>Layout _onfido_fragment_nfc_select</summary>
			public const int onfido_fragment_nfc_select = 2131558918;
			
			/// <summary>Layout _onfido_fragment_permissions_recovery</summary>
			public const int onfido_fragment_permissions_recovery = 2131558919;
			
			/// <summary>Layout _onfido_fragment_permissions_request</summary>
			public const int onfido_fragment_permissions_request = 2131558920;
			
			/// <summary>Layout _onfido_fragment_poa_document_details</summary>
			public const int onfido_fragment_poa_document_details = 2131558921;
			
			/// <summary>Layout _onfido_fragment_poa_document_selection</summary>
			public const int onfido_fragment_poa_document_selection = 2131558922;
			
			/// <summary>Layout _onfido_fragment_poa_document_submission</summary>
			public const int onfido_fragment_poa_document_submission = 2131558923;
			
			/// <summary>Layout _onfido_fragment_restricted_document_host</summary>
			public const int onfido_fragment_restricted_document_host = 2131558924;
			
			/// <summary>Layout _onfido_fragment_restricted_document_selection</summary>
			public const int onfido_fragment_restricted_document_selection = 2131558925;
			
			/// <summary>Layout _onfido_fragment_user_consent_screen</summary>
			public const int onfido_fragment_user_consent_screen = 2131558926;
			
			/// <summary>Layout _onfido_item_restricted_document_selection_document_type</summary>
			public const int onfido_item_restricted_document_selection_document_type = 2131558927;
			
			/// <summary>Layout _onfido_liveness_challenges_loading</summary>
			public const int onfido_liveness_challenges_loading = 2131558928;
			
			/// <summary>Layout _onfido_liveness_challenges_loading_error</summary>
			public const int onfido_liveness_challenges_loading_error = 2131558929;
			
			/// <summary>Layout _onfido_liveness_overlay_view</summary>
			public const int onfido_liveness_overlay_view = 2131558930;
			
			/// <summary>Layout _onfido_loading_error</summary>
			public const int onfido_loading_error = 2131558931;
			
			/// <summary>Layout _onfido_loading_view</summary>
			public const int onfido_loading_view = 2131558932;
			
			/// <summary>Layout _onfido_loading_view_circle_container</summary>
			public const int onfido_loading_view_circle_container = 2131558933;
			
			/// <summary>Layout _onfido_nfc_fragment_host</summary>
			public const int onfido_nfc_fragment_host = 2131558934;
			
			/// <summary>Layout _onfido_nfc_pager_item_layout</summary>
			public const int onfido_nfc_pager_item_layout = 2131558935;
			
			/// <summary>Layout _onfido_orchestration_fragment</summary>
			public const int onfido_orchestration_fragment = 2131558936;
			
			/// <summary>Layout _onfido_overlay_text_view</summary>
			public const int onfido_overlay_text_view = 2131558937;
			
			/// <summary>Layout _onfido_overlay_view</summary>
			public const int onfido_overlay_view = 2131558938;
			
			/// <summary>Layout _onfido_poa_fragment_host</summary>
			public const int onfido_poa_fragment_host = 2131558939;
			
			/// <summary>Layout _onfido_progress_dialog_layout</summary>
			public const int onfido_progress_dialog_layout = 2131558940;
			
			/// <summary>Layout _onfido_progress_layout</summary>
			public const int onfido_progress_layout = 2131558941;
			
			/// <summary>Layout _onfido_recycler_view</summary>
			public const int onfido_recycler_view = 2131558942;
			
			/// <summary>Layout _onfido_restricted_document_selection_country_picker_view</summary>
			public const int onfido_restricted_document_selection_country_picker_view = 2131558943;
			
			/// <summary>Layout _onfido_scalable_video_view</summary>
			public const int onfido_scalable_video_view = 2131558944;
			
			/// <summary>Layout _onfido_separator</summary>
			public const int onfido_separator = 2131558945;
			
			/// <summary>Layout _onfido_unsupported_document_bottom_sheet</summary>
			public const int onfido_unsupported_document_bottom_sheet = 2131558946;
			
			/// <summary>Layout _onfido_video_view</summary>
			public const int onfido_video_view = 2131558947;
			
			/// <summary>Layout _onfido_view_document_format_selection</summary>
			public const int onfido_view_document_format_selection = 2131558948;
			
			/// <summary>Layout _onfido_view_flow_step_indicator</summary>
			public const int onfido_view_flow_step_indicator = 2131558949;
			
			/// <summary>Layout _onfido_view_nfc_scanning</summary>
			public const int onfido_view_nfc_scanning = 2131558950;
			
			/// <summary>Layout _onfido_view_overlay_document</summary>
			public const int onfido_view_overlay_document = 2131558951;
			
			/// <summary>Layout _onfido_view_overlay_face</summary>
			public const int onfido_view_overlay_face = 2131558952;
			
			/// <summary>Layout _onfido_view_overlay_french_dl</summary>
			public const int onfido_view_overlay_french_dl = 2131558953;
			
			/// <summary>Layout _onfido_view_overlay_german_dl</summary>
			public const int onfido_view_overlay_german_dl = 2131558954;
			
			/// <summary>Layout _onfido_view_overlay_italian_id</summary>
			public const int onfido_view_overlay_italian_id = 2131558955;
			
			/// <summary>Layout _onfido_view_overlay_passport</summary>
			public const int onfido_view_overlay_passport = 2131558956;
			
			/// <summary>Layout _onfido_view_overlay_poa_a4page</summary>
			public const int onfido_view_overlay_poa_a4page = 2131558957;
			
			/// <summary>Layout _onfido_view_overlay_video</summary>
			public const int onfido_view_overlay_video = 2131558958;
			
			/// <summary>Layout _onfido_view_video_recording_indicator</summary>
			public const int onfido_view_video_recording_indicator = 2131558959;
			
			/// <summary>Layout _onfido_volume_aware_view</summary>
			public const int onfido_volume_aware_view = 2131558960;
			
			/// <summary>Layout _onfido_watermark_layout</summary>
			public const int onfido_watermark_layout = 2131558961;
			
			/// <summary>Layout _onfido_watermark_view</summary>
			public const int onfido_watermark_view = 2131558962;
			
			/// <summary>Layout _onfido_workflow_retry_fragment</summary>
			public const int onfido_workflow_retry_fragment = 2131558963;
			
			/// <summary>Layout _opacitylayout</summary>
			public const int opacitylayout = 2131558964;
			
			/// <summary>Layout _paperless_preferences_view</summary>
			public const int paperless_preferences_view = 2131558965;
			
			/// <summary>Layout _password_recovery_details_view</summary>
			public const int password_recovery_details_view = 2131558966;
			
			/// <summary>Layout _password_recovery_email_view</summary>
			public const int password_recovery_email_view = 2131558967;
			
			/// <summary>Layout _password_recovery_reset_view</summary>
			public const int password_recovery_reset_view = 2131558968;
			
			/// <summary>Layout _PasswordAlertDialog</summary>
			public const int PasswordAlertDialog = 2131558969;
			
			/// <summary>Layout _pdf_viewer_primary_view</summary>
			public const int pdf_viewer_primary_view = 2131558970;
			
			/// <summary>Layout _pdf_viewer_secondary_view</summary>
			public const int pdf_viewer_secondary_view = 2131558971;
			
			/// <summary>Layout _pension_detail_element_tab_content_view</summary>
			public const int pension_detail_element_tab_content_view = 2131558972;
			
			/// <summary>Layout _pension_documents_view</summary>
			public const int pension_documents_view = 2131558973;
			
			/// <summary>Layout _pension_element_tab_content_view</summary>
			public const int pension_element_tab_content_view = 2131558974;
			
			/// <summary>Layout _pension_emv_child_view</summary>
			public const int pension_emv_child_view = 2131558975;
			
			/// <summary>Layout _pension_emv_view</summary>
			public const int pension_emv_view = 2131558976;
			
			/// <summary>Layout _pension_product_detail_view</summary>
			public const int pension_product_detail_view = 2131558977;
			
			/// <summary>Layout _pension_view</summary>
			public const int pension_view = 2131558978;
			
			/// <summary>Layout _phone_number_entry_view</summary>
			public const int phone_number_entry_view = 2131558979;
			
			/// <summary>Layout _phone_state_permission_view</summary>
			public const int phone_state_permission_view = 2131558980;
			
			/// <summary>Layout _photo_verification_result_view</summary>
			public const int photo_verification_result_view = 2131558981;
			
			/// <summary>Layout _place_autocomplete_fragment</summary>
			public const int place_autocomplete_fragment = 2131558982;
			
			/// <summary>Layout _place_autocomplete_item_powered_by_google</summary>
			public const int place_autocomplete_item_powered_by_google = 2131558983;
			
			/// <summary>Layout _place_autocomplete_item_prediction</summary>
			public const int place_autocomplete_item_prediction = 2131558984;
			
			/// <summary>Layout _place_autocomplete_progress</summary>
			public const int place_autocomplete_progress = 2131558985;
			
			/// <summary>Layout _popup_information</summary>
			public const int popup_information = 2131558986;
			
			/// <summary>Layout _popup_loading</summary>
			public const int popup_loading = 2131558987;
			
			/// <summary>Layout _popup_progress</summary>
			public const int popup_progress = 2131558988;
			
			/// <summary>Layout _portcullis_detected_detail_view</summary>
			public const int portcullis_detected_detail_view = 2131558989;
			
			/// <summary>Layout _preference</summary>
			public const int preference = 2131558990;
			
			/// <summary>Layout _preference_category</summary>
			public const int preference_category = 2131558991;
			
			/// <summary>Layout _preference_category_material</summary>
			public const int preference_category_material = 2131558992;
			
			/// <summary>Layout _preference_dialog_edittext</summary>
			public const int preference_dialog_edittext = 2131558993;
			
			/// <summary>Layout _preference_dropdown</summary>
			public const int preference_dropdown = 2131558994;
			
			/// <summary>Layout _preference_dropdown_material</summary>
			public const int preference_dropdown_material = 2131558995;
			
			/// <summary>Layout _preference_information</summary>
			public const int preference_information = 2131558996;
			
			/// <summary>Layout _preference_information_material</summary>
			public const int preference_information_material = 2131558997;
			
			/// <summary>Layout _preference_list_fragment</summary>
			public const int preference_list_fragment = 2131558998;
			
			/// <summary>Layout _preference_material</summary>
			public const int preference_material = 2131558999;
			
			/// <summary>Layout _preference_recyclerview</summary>
			public const int preference_recyclerview = 2131559000;
			
			/// <summary>Layout _preference_widget_checkbox</summary>
			public const int preference_widget_checkbox = 2131559001;
			
			/// <summary>Layout _preference_widget_seekbar</summary>
			public const int preference_widget_seekbar = 2131559002;
			
			/// <summary>Layout _preference_widget_seekbar_material</summary>
			public const int preference_widget_seekbar_material = 2131559003;
			
			/// <summary>Layout _preference_widget_switch</summary>
			public const int preference_widget_switch = 2131559004;
			
			/// <summary>Layout _preference_widget_switch_compat</summary>
			public const int preference_widget_switch_compat = 2131559005;
			
			/// <summary>Layout _product_detail_call_to_action_section</summary>
			public const int product_detail_call_to_action_section = 2131559006;
			
			/// <summary>Layout _product_detail_cta_view</summary>
			public const int product_detail_cta_view = 2131559007;
			
			/// <summary>Layout _product_detail_help_action_view</summary>
			public const int product_detail_help_action_view = 2131559008;
			
			/// <summary>Layout _product_detail_section_footer</summary>
			public const int product_detail_section_footer = 2131559009;
			
			/// <summary>Layout _product_detail_section_header</summary>
			public const int product_detail_section_header = 2131559010;
			
			/// <summary>Layout _product_detail_section_item</summary>
			public const int product_detail_section_item = 2131559011;
			
			/// <summary>Layout _product_detail_view</summary>
			public const int product_detail_view = 2131559012;
			
			/// <summary>Layout _product_selection_header</summary>
			public const int product_selection_header = 2131559013;
			
			/// <summary>Layout _product_selection_section_header</summary>
			public const int product_selection_section_header = 2131559014;
			
			/// <summary>Layout _products_header</summary>
			public const int products_header = 2131559015;
			
			/// <summary>Layout _profile_view</summary>
			public const int profile_view = 2131559016;
			
			/// <summary>Layout _protection_detail_view</summary>
			public const int protection_detail_view = 2131559017;
			
			/// <summary>Layout _quote_buffer_footer</summary>
			public const int quote_buffer_footer = 2131559018;
			
			/// <summary>Layout _quote_buffer_footer_item</summary>
			public const int quote_buffer_footer_item = 2131559019;
			
			/// <summary>Layout _quote_buffer_header</summary>
			public const int quote_buffer_header = 2131559020;
			
			/// <summary>Layout _quote_buffer_list_item</summary>
			public const int quote_buffer_list_item = 2131559021;
			
			/// <summary>Layout _quote_buffer_section_header</summary>
			public const int quote_buffer_section_header = 2131559022;
			
			/// <summary>Layout _quote_detail_header</summary>
			public const int quote_detail_header = 2131559023;
			
			/// <summary>Layout _quote_detail_view</summary>
			public const int quote_detail_view = 2131559024;
			
			/// <summary>Layout _quote_item</summary>
			public const int quote_item = 2131559025;
			
			/// <summary>Layout _quote_summary_view</summary>
			public const int quote_summary_view = 2131559026;
			
			/// <summary>Layout _range_navigator_layout</summary>
			public const int range_navigator_layout = 2131559027;
			
			/// <summary>Layout _recycler_list_with_image</summary>
			public const int recycler_list_with_image = 2131559028;
			
			/// <summary>Layout _registration_find_policy_view</summary>
			public const int registration_find_policy_view = 2131559029;
			
			/// <summary>Layout _registration_setup_view</summary>
			public const int registration_setup_view = 2131559030;
			
			/// <summary>Layout _registration_tell_us_about_yourself_view</summary>
			public const int registration_tell_us_about_yourself_view = 2131559031;
			
			/// <summary>Layout _replace_vehicle_criteria_not_met_view</summary>
			public const int replace_vehicle_criteria_not_met_view = 2131559032;
			
			/// <summary>Layout _replace_vehicle_faqs_view</summary>
			public const int replace_vehicle_faqs_view = 2131559033;
			
			/// <summary>Layout _replace_vehicle_landing_view</summary>
			public const int replace_vehicle_landing_view = 2131559034;
			
			/// <summary>Layout _replace_vehicle_quote_detail_view</summary>
			public const int replace_vehicle_quote_detail_view = 2131559035;
			
			/// <summary>Layout _response_claims_view</summary>
			public const int response_claims_view = 2131559036;
			
			/// <summary>Layout _review_beneficiaries_childview</summary>
			public const int review_beneficiaries_childview = 2131559037;
			
			/// <summary>Layout _review_beneficiaries_view</summary>
			public const int review_beneficiaries_view = 2131559038;
			
			/// <summary>Layout _review_policy_details_view</summary>
			public const int review_policy_details_view = 2131559039;
			
			/// <summary>Layout _review_policy_renewal_view</summary>
			public const int review_policy_renewal_view = 2131559040;
			
			/// <summary>Layout _rounded_icon_view</summary>
			public const int rounded_icon_view = 2131559041;
			
			/// <summary>Layout _saved_quote_view</summary>
			public const int saved_quote_view = 2131559042;
			
			/// <summary>Layout _score_breakdown_view</summary>
			public const int score_breakdown_view = 2131559043;
			
			/// <summary>Layout _searchtoolbar</summary>
			public const int searchtoolbar = 2131559044;
			
			/// <summary>Layout _security_settings_view</summary>
			public const int security_settings_view = 2131559045;
			
			/// <summary>Layout _segmented_control_segment</summary>
			public const int segmented_control_segment = 2131559046;
			
			/// <summary>Layout _select_address_child_view</summary>
			public const int select_address_child_view = 2131559047;
			
			/// <summary>Layout _select_address_view</summary>
			public const int select_address_view = 2131559048;
			
			/// <summary>Layout _select_dialog_item_material</summary>
			public const int select_dialog_item_material = 2131559049;
			
			/// <summary>Layout _select_dialog_multichoice_material</summary>
			public const int select_dialog_multichoice_material = 2131559050;
			
			/// <summary>Layout _select_dialog_singlechoice_material</summary>
			public const int select_dialog_singlechoice_material = 2131559051;
			
			/// <summary>Layout _selectable_list_item</summary>
			public const int selectable_list_item = 2131559052;
			
			/// <summary>Layout _settings_footer_item</summary>
			public const int settings_footer_item = 2131559053;
			
			/// <summary>Layout _settings_view</summary>
			public const int settings_view = 2131559054;
			
			/// <summary>Layout _setup_biometrics_view</summary>
			public const int setup_biometrics_view = 2131559055;
			
			/// <summary>Layout _shapeannotationlayout</summary>
			public const int shapeannotationlayout = 2131559056;
			
			/// <summary>Layout _signaturepadlayout</summary>
			public const int signaturepadlayout = 2131559057;
			
			/// <summary>Layout _single_payment_bacs_pay_unisure_child_view</summary>
			public const int single_payment_bacs_pay_unisure_child_view = 2131559058;
			
			/// <summary>Layout _single_payment_bacs_pay_unisure_view</summary>
			public const int single_payment_bacs_pay_unisure_view = 2131559059;
			
			/// <summary>Layout _single_payment_card_pay_unisure_child_view</summary>
			public const int single_payment_card_pay_unisure_child_view = 2131559060;
			
			/// <summary>Layout _single_payment_card_pay_unisure_view</summary>
			public const int single_payment_card_pay_unisure_view = 2131559061;
			
			/// <summary>Layout _single_payment_complete_unisure_child_view</summary>
			public const int single_payment_complete_unisure_child_view = 2131559062;
			
			/// <summary>Layout _single_payment_complete_unisure_view</summary>
			public const int single_payment_complete_unisure_view = 2131559063;
			
			/// <summary>Layout _single_payment_details_mymoney_child_view</summary>
			public const int single_payment_details_mymoney_child_view = 2131559064;
			
			/// <summary>Layout _single_payment_details_mymoney_view</summary>
			public const int single_payment_details_mymoney_view = 2131559065;
			
			/// <summary>Layout _single_payment_edit_fund_allocation_unisure_child_view</summary>
			public const int single_payment_edit_fund_allocation_unisure_child_view = 2131559066;
			
			/// <summary>Layout _single_payment_fund_allocation_my_money_choose_your_own_child_view</summary>
			public const int single_payment_fund_allocation_my_money_choose_your_own_child_view = 2131559067;
			
			/// <summary>Layout _single_payment_fund_allocation_my_money_managed_child_view</summary>
			public const int single_payment_fund_allocation_my_money_managed_child_view = 2131559068;
			
			/// <summary>Layout _single_payment_fund_allocation_unisure_choose_your_own_child_view</summary>
			public const int single_payment_fund_allocation_unisure_choose_your_own_child_view = 2131559069;
			
			/// <summary>Layout _single_payment_fund_allocation_unisure_managed_child_view</summary>
			public const int single_payment_fund_allocation_unisure_managed_child_view = 2131559070;
			
			/// <summary>Layout _single_payment_in_app_complete_view</summary>
			public const int single_payment_in_app_complete_view = 2131559071;
			
			/// <summary>Layout _single_payment_in_app_detail_unisure_child_view</summary>
			public const int single_payment_in_app_detail_unisure_child_view = 2131559072;
			
			/// <summary>Layout _single_payment_in_app_detail_unisure_view</summary>
			public const int single_payment_in_app_detail_unisure_view = 2131559073;
			
			/// <summary>Layout _single_payment_in_app_detail_view</summary>
			public const int single_payment_in_app_detail_view = 2131559074;
			
			/// <summary>Layout _single_payment_in_app_edit_fund_allocation_unisure_view</summary>
			public const int single_payment_in_app_edit_fund_allocation_unisure_view = 2131559075;
			
			/// <summary>Layout _single_payment_in_app_edit_fund_allocation_view</summary>
			public const int single_payment_in_app_edit_fund_allocation_view = 2131559076;
			
			/// <summary>Layout _single_payment_in_app_fund_allocation_my_money_choose_your_own_view</summary>
			public const int single_payment_in_app_fund_allocation_my_money_choose_your_own_view = 2131559077;
			
			/// <summary>Layout _single_payment_in_app_fund_allocation_my_money_managed_view</summary>
			public const int single_payment_in_app_fund_allocation_my_money_managed_view = 2131559078;
			
			/// <summary>Layout _single_payment_in_app_fund_allocation_unisure_choose_your_own_view</summary>
			public const int single_payment_in_app_fund_allocation_unisure_choose_your_own_view = 2131559079;
			
			/// <summary>Layout _single_payment_in_app_fund_allocation_unisure_managed_view</summary>
			public const int single_payment_in_app_fund_allocation_unisure_managed_view = 2131559080;
			
			/// <summary>Layout _single_payment_in_app_fund_allocation_view</summary>
			public const int single_payment_in_app_fund_allocation_view = 2131559081;
			
			/// <summary>Layout _single_payment_in_app_identity_check_view</summary>
			public const int single_payment_in_app_identity_check_view = 2131559082;
			
			/// <summary>Layout _single_payment_in_app_pay_view</summary>
			public const int single_payment_in_app_pay_view = 2131559083;
			
			/// <summary>Layout _single_payment_in_app_submit_view</summary>
			public const int single_payment_in_app_submit_view = 2131559084;
			
			/// <summary>Layout _single_payment_request_submitted_my_money_child_view</summary>
			public const int single_payment_request_submitted_my_money_child_view = 2131559085;
			
			/// <summary>Layout _single_payment_request_submitted_my_money_view</summary>
			public const int single_payment_request_submitted_my_money_view = 2131559086;
			
			/// <summary>Layout _single_payment_submit_my_money_child_view</summary>
			public const int single_payment_submit_my_money_child_view = 2131559087;
			
			/// <summary>Layout _single_payment_submit_my_money_view</summary>
			public const int single_payment_submit_my_money_view = 2131559088;
			
			/// <summary>Layout _single_payment_submit_unisure_child_view</summary>
			public const int single_payment_submit_unisure_child_view = 2131559089;
			
			/// <summary>Layout _single_payment_submit_unisure_view</summary>
			public const int single_payment_submit_unisure_view = 2131559090;
			
			/// <summary>Layout _single_product_offer_card_view</summary>
			public const int single_product_offer_card_view = 2131559091;
			
			/// <summary>Layout _single_product_offer_loading_card_view</summary>
			public const int single_product_offer_loading_card_view = 2131559092;
			
			/// <summary>Layout _snapshot_advice_child_view</summary>
			public const int snapshot_advice_child_view = 2131559093;
			
			/// <summary>Layout _snapshot_advice_view</summary>
			public const int snapshot_advice_view = 2131559094;
			
			/// <summary>Layout _snapshot_child_view</summary>
			public const int snapshot_child_view = 2131559095;
			
			/// <summary>Layout _snapshot_contributions_child_view</summary>
			public const int snapshot_contributions_child_view = 2131559096;
			
			/// <summary>Layout _snapshot_contributions_view</summary>
			public const int snapshot_contributions_view = 2131559097;
			
			/// <summary>Layout _snapshot_explore_more_child_view</summary>
			public const int snapshot_explore_more_child_view = 2131559098;
			
			/// <summary>Layout _snapshot_explore_more_view</summary>
			public const int snapshot_explore_more_view = 2131559099;
			
			/// <summary>Layout _snapshot_funds_child_view</summary>
			public const int snapshot_funds_child_view = 2131559100;
			
			/// <summary>Layout _snapshot_funds_view</summary>
			public const int snapshot_funds_view = 2131559101;
			
			/// <summary>Layout _snapshot_introduction_child_view</summary>
			public const int snapshot_introduction_child_view = 2131559102;
			
			/// <summary>Layout _snapshot_introduction_view</summary>
			public const int snapshot_introduction_view = 2131559103;
			
			/// <summary>Layout _snapshot_investments_child_view</summary>
			public const int snapshot_investments_child_view = 2131559104;
			
			/// <summary>Layout _snapshot_investments_view</summary>
			public const int snapshot_investments_view = 2131559105;
			
			/// <summary>Layout _snapshot_overview_child_view</summary>
			public const int snapshot_overview_child_view = 2131559106;
			
			/// <summary>Layout _snapshot_overview_view</summary>
			public const int snapshot_overview_view = 2131559107;
			
			/// <summary>Layout _snapshot_retirement_age_child_view</summary>
			public const int snapshot_retirement_age_child_view = 2131559108;
			
			/// <summary>Layout _snapshot_retirement_age_view</summary>
			public const int snapshot_retirement_age_view = 2131559109;
			
			/// <summary>Layout _snapshot_retirement_fund_potential_child_view</summary>
			public const int snapshot_retirement_fund_potential_child_view = 2131559110;
			
			/// <summary>Layout _snapshot_retirement_fund_potential_view</summary>
			public const int snapshot_retirement_fund_potential_view = 2131559111;
			
			/// <summary>Layout _snapshot_retirement_income_potential_child_view</summary>
			public const int snapshot_retirement_income_potential_child_view = 2131559112;
			
			/// <summary>Layout _snapshot_retirement_income_potential_view</summary>
			public const int snapshot_retirement_income_potential_view = 2131559113;
			
			/// <summary>Layout _snapshot_view</summary>
			public const int snapshot_view = 2131559114;
			
			/// <summary>Layout _spinner_list_with_image</summary>
			public const int spinner_list_with_image = 2131559115;
			
			/// <summary>Layout _status_pill_view</summary>
			public const int status_pill_view = 2131559116;
			
			/// <summary>Layout _summary_offers_view</summary>
			public const int summary_offers_view = 2131559117;
			
			/// <summary>Layout _support_simple_spinner_dropdown_item</summary>
			public const int support_simple_spinner_dropdown_item = 2131559118;
			
			/// <summary>Layout _switch_list_item</summary>
			public const int switch_list_item = 2131559119;
			
			/// <summary>Layout _tailored_offer_buffer_view</summary>
			public const int tailored_offer_buffer_view = 2131559120;
			
			/// <summary>Layout _tax_relief_information_view</summary>
			public const int tax_relief_information_view = 2131559121;
			
			/// <summary>Layout _test_action_chip</summary>
			public const int test_action_chip = 2131559122;
			
			/// <summary>Layout _test_chip_zero_corner_radius</summary>
			public const int test_chip_zero_corner_radius = 2131559123;
			
			/// <summary>Layout _test_design_checkbox</summary>
			public const int test_design_checkbox = 2131559124;
			
			/// <summary>Layout _test_design_radiobutton</summary>
			public const int test_design_radiobutton = 2131559125;
			
			/// <summary>Layout _test_navigation_bar_item_layout</summary>
			public const int test_navigation_bar_item_layout = 2131559126;
			
			/// <summary>Layout _test_reflow_chipgroup</summary>
			public const int test_reflow_chipgroup = 2131559127;
			
			/// <summary>Layout _test_toolbar</summary>
			public const int test_toolbar = 2131559128;
			
			/// <summary>Layout _test_toolbar_custom_background</summary>
			public const int test_toolbar_custom_background = 2131559129;
			
			/// <summary>Layout _test_toolbar_elevation</summary>
			public const int test_toolbar_elevation = 2131559130;
			
			/// <summary>Layout _test_toolbar_surface</summary>
			public const int test_toolbar_surface = 2131559131;
			
			/// <summary>Layout _text_view_with_line_height_from_appearance</summary>
			public const int text_view_with_line_height_from_appearance = 2131559132;
			
			/// <summary>Layout _text_view_with_line_height_from_layout</summary>
			public const int text_view_with_line_height_from_layout = 2131559133;
			
			/// <summary>Layout _text_view_with_line_height_from_style</summary>
			public const int text_view_with_line_height_from_style = 2131559134;
			
			/// <summary>Layout _text_view_with_theme_line_height</summary>
			public const int text_view_with_theme_line_height = 2131559135;
			
			/// <summary>Layout _text_view_without_line_height</summary>
			public const int text_view_without_line_height = 2131559136;
			
			/// <summary>Layout _text_with_action_item</summary>
			public const int text_with_action_item = 2131559137;
			
			/// <summary>Layout _textmarkuplayout</summary>
			public const int textmarkuplayout = 2131559138;
			
			/// <summary>Layout _thicklines</summary>
			public const int thicklines = 2131559139;
			
			/// <summary>Layout _title_detail_horizontal</summary>
			public const int title_detail_horizontal = 2131559140;
			
			/// <summary>Layout _toggle_biometrics_view</summary>
			public const int toggle_biometrics_view = 2131559141;
			
			/// <summary>Layout _toolbar</summary>
			public const int toolbar = 2131559142;
			
			/// <summary>Layout _tooltip_view</summary>
			public const int tooltip_view = 2131559143;
			
			/// <summary>Layout _toptoolbar</summary>
			public const int toptoolbar = 2131559144;
			
			/// <summary>Layout _transfer_pension_fund_view</summary>
			public const int transfer_pension_fund_view = 2131559145;
			
			/// <summary>Layout _transfer_value_view</summary>
			public const int transfer_value_view = 2131559146;
			
			/// <summary>Layout _travel_claims_view</summary>
			public const int travel_claims_view = 2131559147;
			
			/// <summary>Layout _travel_contact_us_detail_view</summary>
			public const int travel_contact_us_detail_view = 2131559148;
			
			/// <summary>Layout _trusted_device_item</summary>
			public const int trusted_device_item = 2131559149;
			
			/// <summary>Layout _underlined_title</summary>
			public const int underlined_title = 2131559150;
			
			/// <summary>Layout _undoredosave</summary>
			public const int undoredosave = 2131559151;
			
			/// <summary>Layout _update_address_failure_child_view</summary>
			public const int update_address_failure_child_view = 2131559152;
			
			/// <summary>Layout _update_address_failure_view</summary>
			public const int update_address_failure_view = 2131559153;
			
			/// <summary>Layout _update_address_success_child_view</summary>
			public const int update_address_success_child_view = 2131559154;
			
			/// <summary>Layout _update_address_success_view</summary>
			public const int update_address_success_view = 2131559155;
			
			/// <summary>Layout _update_overlay_view</summary>
			public const int update_overlay_view = 2131559156;
			
			/// <summary>Layout _username_recovery_details_view</summary>
			public const int username_recovery_details_view = 2131559157;
			
			/// <summary>Layout _username_recovery_reminder_view</summary>
			public const int username_recovery_reminder_view = 2131559158;
			
			/// <summary>Layout _validated_password_field</summary>
			public const int validated_password_field = 2131559159;
			
			/// <summary>Layout _validated_text_field</summary>
			public const int validated_text_field = 2131559160;
			
			/// <summary>Layout _validation_rule_view</summary>
			public const int validation_rule_view = 2131559161;
			
			/// <summary>Layout _vehicle_lookup_view</summary>
			public const int vehicle_lookup_view = 2131559162;
			
			/// <summary>Layout _vehicle_modifications_view</summary>
			public const int vehicle_modifications_view = 2131559163;
			
			/// <summary>Layout _VehicleDetailView</summary>
			public const int VehicleDetailView = 2131559164;
			
			/// <summary>Layout _viewmodeoptionslayout</summary>
			public const int viewmodeoptionslayout = 2131559165;
			
			/// <summary>Layout _webview_snippet</summary>
			public const int webview_snippet = 2131559166;
			
			/// <summary>Layout _welcome_view</summary>
			public const int welcome_view = 2131559167;
			
			/// <summary>Layout _your_beneficiaries_view</summary>
			public const int your_beneficiaries_view = 2131559168;
			
			/// <summary>Layout _your_retirement_age_make_a_change_child_view</summary>
			public const int your_retirement_age_make_a_change_child_view = 2131559169;
			
			/// <summary>Layout _your_retirement_age_make_a_change_success_child_view</summary>
			public const int your_retirement_age_make_a_change_success_child_view = 2131559170;
			
			/// <summary>Layout _your_retirement_age_make_a_change_success_view</summary>
			public const int your_retirement_age_make_a_change_success_view = 2131559171;
			
			/// <summary>Layout _your_retirement_age_make_a_change_view</summary>
			public const int your_retirement_age_make_a_change_view = 2131559172;
			
			/// <summary>Layout _your_retirement_age_view</summary>
			public const int your_retirement_age_view = 2131559173;
		}
	}
}
#pragma warning restore 1591
