#pragma warning disable 1591

namespace SolsaVia.Droid
{
	public partial class Resource
	{
		
		public partial class Dimension
		{
			public const int a3ds2_action_bar_inset_vertical_material_negative = 2131165385;
			
			public const int a3ds2_button_height = 2131165386;
			
			public const int a3ds2_button_min_height = 2131165387;
			
			public const int a3ds2_disabled_alpha = 2131165388;
			
			public const int a3ds2_divider_thickness = 2131165389;
			
			public const int a3ds2_expandable_info_line_spacing = 2131165390;
			
			public const int a3ds2_expandable_info_state_indicator_width = 2131165391;
			
			public const int a3ds2_expandable_info_text_header_min_height = 2131165392;
			
			public const int a3ds2_expandable_info_text_size = 2131165393;
			
			public const int a3ds2_heading_text_size = 2131165394;
			
			public const int a3ds2_image_height = 2131165395;
			
			public const int a3ds2_padding_huge = 2131165396;
			
			public const int a3ds2_padding_large = 2131165397;
			
			public const int a3ds2_padding_normal = 2131165398;
			
			public const int a3ds2_padding_small = 2131165399;
			
			public const int a3ds2_padding_tiny = 2131165400;
			
			public const int a3ds2_progress_dialog_size = 2131165401;
			
			public const int a3ds2_toolbar_elevation = 2131165402;
			
			public const int a3ds2_toolbar_text_size = 2131165403;
			
			public const int abc_action_bar_content_inset_material = 2131165404;
			
			public const int abc_action_bar_content_inset_with_nav = 2131165405;
			
			public const int abc_action_bar_default_height_material = 2131165406;
			
			public const int abc_action_bar_default_padding_end_material = 2131165407;
			
			public const int abc_action_bar_default_padding_start_material = 2131165408;
			
			public const int abc_action_bar_elevation_material = 2131165409;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131165410;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131165411;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131165412;
			
			public const int abc_action_bar_stacked_max_height = 2131165413;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131165414;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131165415;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131165416;
			
			public const int abc_action_button_min_height_material = 2131165417;
			
			public const int abc_action_button_min_width_material = 2131165418;
			
			public const int abc_action_button_min_width_overflow_material = 2131165419;
			
			public const int abc_alert_dialog_button_bar_height = 2131165420;
			
			public const int abc_alert_dialog_button_dimen = 2131165421;
			
			public const int abc_button_inset_horizontal_material = 2131165422;
			
			public const int abc_button_inset_vertical_material = 2131165423;
			
			public const int abc_button_padding_horizontal_material = 2131165424;
			
			public const int abc_button_padding_vertical_material = 2131165425;
			
			public const int abc_cascading_menus_min_smallest_width = 2131165426;
			
			public const int abc_config_prefDialogWidth = 2131165427;
			
			public const int abc_control_corner_material = 2131165428;
			
			public const int abc_control_inset_material = 2131165429;
			
			public const int abc_control_padding_material = 2131165430;
			
			public const int abc_dialog_corner_radius_material = 2131165431;
			
			public const int abc_dialog_fixed_height_major = 2131165432;
			
			public const int abc_dialog_fixed_height_minor = 2131165433;
			
			public const int abc_dialog_fixed_width_major = 2131165434;
			
			public const int abc_dialog_fixed_width_minor = 2131165435;
			
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131165436;
			
			public const int abc_dialog_list_padding_top_no_title = 2131165437;
			
			public const int abc_dialog_min_width_major = 2131165438;
			
			public const int abc_dialog_min_width_minor = 2131165439;
			
			public const int abc_dialog_padding_material = 2131165440;
			
			public const int abc_dialog_padding_top_material = 2131165441;
			
			public const int abc_dialog_title_divider_material = 2131165442;
			
			public const int abc_disabled_alpha_material_dark = 2131165443;
			
			public const int abc_disabled_alpha_material_light = 2131165444;
			
			public const int abc_dropdownitem_icon_width = 2131165445;
			
			public const int abc_dropdownitem_text_padding_left = 2131165446;
			
			public const int abc_dropdownitem_text_padding_right = 2131165447;
			
			public const int abc_edit_text_inset_bottom_material = 2131165448;
			
			public const int abc_edit_text_inset_horizontal_material = 2131165449;
			
			public const int abc_edit_text_inset_top_material = 2131165450;
			
			public const int abc_floating_window_z = 2131165451;
			
			public const int abc_list_item_height_large_material = 2131165452;
			
			public const int abc_list_item_height_material = 2131165453;
			
			public const int abc_list_item_height_small_material = 2131165454;
			
			public const int abc_list_item_padding_horizontal_material = 2131165455;
			
			public const int abc_panel_menu_list_width = 2131165456;
			
			public const int abc_progress_bar_height_material = 2131165457;
			
			public const int abc_search_view_preferred_height = 2131165458;
			
			public const int abc_search_view_preferred_width = 2131165459;
			
			public const int abc_seekbar_track_background_height_material = 2131165460;
			
			public const int abc_seekbar_track_progress_height_material = 2131165461;
			
			public const int abc_select_dialog_padding_start_material = 2131165462;
			
			public const int abc_star_big = 2131165463;
			
			public const int abc_star_medium = 2131165464;
			
			public const int abc_star_small = 2131165465;
			
			public const int abc_switch_padding = 2131165466;
			
			public const int abc_text_size_body_1_material = 2131165467;
			
			public const int abc_text_size_body_2_material = 2131165468;
			
			public const int abc_text_size_button_material = 2131165469;
			
			public const int abc_text_size_caption_material = 2131165470;
			
			public const int abc_text_size_display_1_material = 2131165471;
			
			public const int abc_text_size_display_2_material = 2131165472;
			
			public const int abc_text_size_display_3_material = 2131165473;
			
			public const int abc_text_size_display_4_material = 2131165474;
			
			public const int abc_text_size_headline_material = 2131165475;
			
			public const int abc_text_size_large_material = 2131165476;
			
			public const int abc_text_size_medium_material = 2131165477;
			
			public const int abc_text_size_menu_header_material = 2131165478;
			
			public const int abc_text_size_menu_material = 2131165479;
			
			public const int abc_text_size_small_material = 2131165480;
			
			public const int abc_text_size_subhead_material = 2131165481;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131165482;
			
			public const int abc_text_size_title_material = 2131165483;
			
			public const int abc_text_size_title_material_toolbar = 2131165484;
			
			public const int AccountHelpContactInfoTextSize = 2131165184;
			
			public const int AccountHelpDefaultTextSize = 2131165185;
			
			public const int AccountManagementInfoText = 2131165186;
			
			public const int action_bar_size = 2131165485;
			
			public const int ActivityBottomPadding = 2131165187;
			
			public const int ActivityTopPadding = 2131165188;
			
			public const int ActivityTopPaddingLarge = 2131165189;
			
			public const int ActivityTopPaddingSmall = 2131165190;
			
			public const int AdditonalTextBodySize = 2131165191;
			
			public const int AdditonalTextTitleSize = 2131165192;
			
			public const int AppBarLineSpacingExtra = 2131165193;
			
			public const int AppBarText = 2131165194;
			
			public const int appcompat_dialog_background_inset = 2131165486;
			
			public const int AppFaqsDividerHorizontalPadding = 2131165195;
			
			public const int AppInformationText = 2131165196;
			
			public const int BarSegmentHeight = 2131165197;
			
			public const int BarSegmentStartEndMargin = 2131165198;
			
			public const int BarSegmentTopBottomMargin = 2131165199;
			
			public const int BodyText = 2131165200;
			
			public const int BottomSheetOptionHeight = 2131165201;
			
			public const int brand_logo_height = 2131165487;
			
			public const int brand_logo_width = 2131165488;
			
			public const int browser_actions_context_menu_max_width = 2131165489;
			
			public const int browser_actions_context_menu_min_padding = 2131165490;
			
			public const int ButtonBorder = 2131165202;
			
			public const int ButtonCornerRadius = 2131165203;
			
			public const int ButtonInvertedBorderWidth = 2131165204;
			
			public const int ButtonLineSpacingExtra = 2131165205;
			
			public const int ButtonTertiaryHeight = 2131165206;
			
			public const int ButtonText = 2131165207;
			
			public const int CaptionText = 2131165208;
			
			public const int CardListViewDividerHeight = 2131165209;
			
			public const int cardList_top_margin = 2131165491;
			
			public const int CardProgressBarCornerRadius = 2131165210;
			
			public const int CardProgressBarHeight = 2131165211;
			
			public const int CardSkeletonViewCircleRadius = 2131165212;
			
			public const int cardview_compat_inset_shadow = 2131165492;
			
			public const int cardview_default_elevation = 2131165493;
			
			public const int cardview_default_radius = 2131165494;
			
			public const int CarouselProductOfferHeight = 2131165213;
			
			public const int CarouselProductOfferWidth = 2131165214;
			
			public const int CheckmarkSelectionViewHeight = 2131165215;
			
			public const int ClaimsPageContainerSpacing = 2131165216;
			
			public const int clock_face_margin_start = 2131165495;
			
			public const int CommonBackgroundPadding = 2131165217;
			
			public const int compat_button_inset_horizontal_material = 2131165496;
			
			public const int compat_button_inset_vertical_material = 2131165497;
			
			public const int compat_button_padding_horizontal_material = 2131165498;
			
			public const int compat_button_padding_vertical_material = 2131165499;
			
			public const int compat_control_corner_material = 2131165500;
			
			public const int compat_notification_large_icon_max_height = 2131165501;
			
			public const int compat_notification_large_icon_max_width = 2131165502;
			
			public const int ConfirmVehicleItemCardStrokeWidth = 2131165218;
			
			public const int ConfirmVehicleItemTitleText = 2131165219;
			
			public const int ContactInfoDetailContainerPadding = 2131165220;
			
			public const int ContextualTooltipClickableRegionSize = 2131165221;
			
			public const int ContextualTooltipSize = 2131165222;
			
			public const int CornerRadiusButton = 2131165223;
			
			public const int CornerRadiusCard = 2131165224;
			
			public const int CriteriaNotMetHeaderBottomSpacing = 2131165225;
			
			public const int CurrencyText = 2131165226;
			
			public const int DefaultTopMargin = 2131165227;
			
			public const int default_dimension = 2131165504;
			
			public const int def_drawer_elevation = 2131165503;
			
			public const int design_appbar_elevation = 2131165505;
			
			public const int design_bottom_navigation_active_item_max_width = 2131165506;
			
			public const int design_bottom_navigation_active_item_min_width = 2131165507;
			
			public const int design_bottom_navigation_active_text_size = 2131165508;
			
			public const int design_bottom_navigation_elevation = 2131165509;
			
			public const int design_bottom_navigation_height = 2131165510;
			
			public const int design_bottom_navigation_icon_size = 2131165511;
			
			public const int design_bottom_navigation_item_max_width = 2131165512;
			
			public const int design_bottom_navigation_item_min_width = 2131165513;
			
			public const int design_bottom_navigation_label_padding = 2131165514;
			
			public const int design_bottom_navigation_margin = 2131165515;
			
			public const int design_bottom_navigation_shadow_height = 2131165516;
			
			public const int design_bottom_navigation_text_size = 2131165517;
			
			public const int design_bottom_sheet_elevation = 2131165518;
			
			public const int design_bottom_sheet_modal_elevation = 2131165519;
			
			public const int design_bottom_sheet_peek_height_min = 2131165520;
			
			public const int design_fab_border_width = 2131165521;
			
			public const int design_fab_elevation = 2131165522;
			
			public const int design_fab_image_size = 2131165523;
			
			public const int design_fab_size_mini = 2131165524;
			
			public const int design_fab_size_normal = 2131165525;
			
			public const int design_fab_translation_z_hovered_focused = 2131165526;
			
			public const int design_fab_translation_z_pressed = 2131165527;
			
			public const int design_navigation_elevation = 2131165528;
			
			public const int design_navigation_icon_padding = 2131165529;
			
			public const int design_navigation_icon_size = 2131165530;
			
			public const int design_navigation_item_horizontal_padding = 2131165531;
			
			public const int design_navigation_item_icon_padding = 2131165532;
			
			public const int design_navigation_max_width = 2131165533;
			
			public const int design_navigation_padding_bottom = 2131165534;
			
			public const int design_navigation_separator_vertical_padding = 2131165535;
			
			public const int design_snackbar_action_inline_max_width = 2131165536;
			
			public const int design_snackbar_action_text_color_alpha = 2131165537;
			
			public const int design_snackbar_background_corner_radius = 2131165538;
			
			public const int design_snackbar_elevation = 2131165539;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131165540;
			
			public const int design_snackbar_max_width = 2131165541;
			
			public const int design_snackbar_min_width = 2131165542;
			
			public const int design_snackbar_padding_horizontal = 2131165543;
			
			public const int design_snackbar_padding_vertical = 2131165544;
			
			public const int design_snackbar_padding_vertical_2lines = 2131165545;
			
			public const int design_snackbar_text_size = 2131165546;
			
			public const int design_tab_max_width = 2131165547;
			
			public const int design_tab_scrollable_min_width = 2131165548;
			
			public const int design_tab_text_size = 2131165549;
			
			public const int design_tab_text_size_2line = 2131165550;
			
			public const int design_textinput_caption_translate_y = 2131165551;
			
			public const int DetailsCallToActionText = 2131165228;
			
			public const int DetailsRoundedCornerRadius = 2131165229;
			
			public const int disabled_alpha_material_dark = 2131165552;
			
			public const int disabled_alpha_material_light = 2131165553;
			
			public const int ElementDataLookupFieldSize = 2131165230;
			
			public const int ElevationDefault = 2131165231;
			
			public const int EntryBorderCornerRadius = 2131165232;
			
			public const int EntryBorderThickness = 2131165233;
			
			public const int EntryHeight = 2131165234;
			
			public const int EntryPadding = 2131165235;
			
			public const int EntryVerticalMargin = 2131165236;
			
			public const int ErrorHorizontalMargin = 2131165237;
			
			public const int ErrorTextSize = 2131165238;
			
			public const int ExpandableElementCircleSize = 2131165239;
			
			public const int fastscroll_default_thickness = 2131165554;
			
			public const int fastscroll_margin = 2131165555;
			
			public const int fastscroll_minimum_range = 2131165556;
			
			public const int FilterTabElementStrokeWidth = 2131165240;
			
			public const int fingerprint_icon_size = 2131165557;
			
			public const int FontSizeBody = 2131165241;
			
			public const int FontSizeBodySmall = 2131165242;
			
			public const int FontSizeHeading1 = 2131165243;
			
			public const int FontSizeHeading2 = 2131165244;
			
			public const int FontSizeHeading3 = 2131165245;
			
			public const int FontSizeHeading4 = 2131165246;
			
			public const int FontSizeHeading5 = 2131165247;
			
			public const int FontSizeOverline = 2131165248;
			
			public const int FontSizeSuper = 2131165249;
			
			public const int FooterItemPadding = 2131165250;
			
			public const int FooterItemText = 2131165251;
			
			public const int FundHistoryChartHeight = 2131165252;
			
			public const int HeaderText = 2131165253;
			
			public const int HeaderTextSize = 2131165254;
			
			public const int HeadlineLineSpacingExtra = 2131165255;
			
			public const int HeadlineText = 2131165256;
			
			public const int HeightButton = 2131165257;
			
			public const int HeightButtonTertiary = 2131165258;
			
			public const int HeightDivider = 2131165259;
			
			public const int HeightInputItem = 2131165260;
			
			public const int HeightSpinnerItem = 2131165261;
			
			public const int HeightSymbolImageItem = 2131165262;
			
			public const int HeightTabIndicator = 2131165263;
			
			public const int highlight_alpha_material_colored = 2131165558;
			
			public const int highlight_alpha_material_dark = 2131165559;
			
			public const int highlight_alpha_material_light = 2131165560;
			
			public const int HintText = 2131165264;
			
			public const int hint_alpha_material_dark = 2131165561;
			
			public const int hint_alpha_material_light = 2131165562;
			
			public const int hint_pressed_alpha_material_dark = 2131165563;
			
			public const int hint_pressed_alpha_material_light = 2131165564;
			
			public const int HorizontalPadding = 2131165265;
			
			public const int ImageFrameLarge = 2131165266;
			
			public const int ImageFrameMedium = 2131165267;
			
			public const int ImageFrameMyDriveModalSize = 2131165268;
			
			public const int ImageFrameSmall = 2131165269;
			
			public const int InformationButtonSize = 2131165270;
			
			public const int InformationHorizontalMargin = 2131165271;
			
			public const int InformationTextSize = 2131165272;
			
			public const int InputBorderCornerRadius = 2131165273;
			
			public const int InputBorderThickness = 2131165274;
			
			public const int InputPadding = 2131165275;
			
			public const int InputText = 2131165276;
			
			public const int input_height = 2131165565;
			
			public const int input_layout_height = 2131165566;
			
			public const int InterItemMargin = 2131165277;
			
			public const int InterTextMargin = 2131165278;
			
			public const int ItemVerticalMargin = 2131165279;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131165567;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131165568;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131165569;
			
			public const int LabelFundValueTextSize = 2131165280;
			
			public const int label_font_size = 2131165570;
			
			public const int LargeElementActionSpacing = 2131165281;
			
			public const int LargeHeaderText = 2131165282;
			
			public const int LargeNumbersText = 2131165283;
			
			public const int LeadingImageFrameLarge = 2131165284;
			
			public const int LeadingImageFrameMedium = 2131165285;
			
			public const int LeadingImageFrameSmall = 2131165286;
			
			public const int LinkButtonTextSize = 2131165287;
			
			public const int LinkText = 2131165288;
			
			public const int LinkTextSize = 2131165289;
			
			public const int ListDetailText = 2131165290;
			
			public const int ListHeaderText = 2131165291;
			
			public const int ListItemText = 2131165292;
			
			public const int LoadingDialogHeight = 2131165293;
			
			public const int LoadingDialogPaddingBottom = 2131165294;
			
			public const int LoadingDialogPaddingHorizontal = 2131165295;
			
			public const int LoadingDialogText = 2131165296;
			
			public const int LoadingDialogWidth = 2131165297;
			
			public const int LoadingPopupAnimationViewSize = 2131165298;
			
			public const int LoadingPopupBackgroundCornerRadius = 2131165299;
			
			public const int logo_height = 2131165571;
			
			public const int logo_large_height = 2131165572;
			
			public const int logo_large_width = 2131165573;
			
			public const int logo_width = 2131165574;
			
			public const int LowPriorityAppInformationText = 2131165300;
			
			public const int LowPriorityInformationHeaderText = 2131165301;
			
			public const int MakePaymentsBottomPadding = 2131165302;
			
			public const int material_bottom_sheet_max_width = 2131165575;
			
			public const int material_clock_display_padding = 2131165576;
			
			public const int material_clock_face_margin_top = 2131165577;
			
			public const int material_clock_hand_center_dot_radius = 2131165578;
			
			public const int material_clock_hand_padding = 2131165579;
			
			public const int material_clock_hand_stroke_width = 2131165580;
			
			public const int material_clock_number_text_size = 2131165581;
			
			public const int material_clock_period_toggle_height = 2131165582;
			
			public const int material_clock_period_toggle_margin_left = 2131165583;
			
			public const int material_clock_period_toggle_width = 2131165584;
			
			public const int material_clock_size = 2131165585;
			
			public const int material_cursor_inset_bottom = 2131165586;
			
			public const int material_cursor_inset_top = 2131165587;
			
			public const int material_cursor_width = 2131165588;
			
			public const int material_emphasis_disabled = 2131165589;
			
			public const int material_emphasis_high_type = 2131165590;
			
			public const int material_emphasis_medium = 2131165591;
			
			public const int material_filled_edittext_font_1_3_padding_bottom = 2131165592;
			
			public const int material_filled_edittext_font_1_3_padding_top = 2131165593;
			
			public const int material_filled_edittext_font_2_0_padding_bottom = 2131165594;
			
			public const int material_filled_edittext_font_2_0_padding_top = 2131165595;
			
			public const int material_font_1_3_box_collapsed_padding_top = 2131165596;
			
			public const int material_font_2_0_box_collapsed_padding_top = 2131165597;
			
			public const int material_helper_text_default_padding_top = 2131165598;
			
			public const int material_helper_text_font_1_3_padding_horizontal = 2131165599;
			
			public const int material_helper_text_font_1_3_padding_top = 2131165600;
			
			public const int material_input_text_to_prefix_suffix_padding = 2131165601;
			
			public const int material_textinput_default_width = 2131165604;
			
			public const int material_textinput_max_width = 2131165605;
			
			public const int material_textinput_min_width = 2131165606;
			
			public const int material_text_view_test_line_height = 2131165602;
			
			public const int material_text_view_test_line_height_override = 2131165603;
			
			public const int material_timepicker_dialog_buttons_margin_top = 2131165609;
			
			public const int material_time_picker_minimum_screen_height = 2131165607;
			
			public const int material_time_picker_minimum_screen_width = 2131165608;
			
			public const int MediumNumbersText = 2131165303;
			
			public const int ModalCloseButtonSize = 2131165304;
			
			public const int mtrl_alert_dialog_background_inset_bottom = 2131165610;
			
			public const int mtrl_alert_dialog_background_inset_end = 2131165611;
			
			public const int mtrl_alert_dialog_background_inset_start = 2131165612;
			
			public const int mtrl_alert_dialog_background_inset_top = 2131165613;
			
			public const int mtrl_alert_dialog_picker_background_inset = 2131165614;
			
			public const int mtrl_badge_horizontal_edge_offset = 2131165615;
			
			public const int mtrl_badge_long_text_horizontal_padding = 2131165616;
			
			public const int mtrl_badge_radius = 2131165617;
			
			public const int mtrl_badge_text_horizontal_edge_offset = 2131165618;
			
			public const int mtrl_badge_text_size = 2131165619;
			
			public const int mtrl_badge_toolbar_action_menu_item_horizontal_offset = 2131165620;
			
			public const int mtrl_badge_toolbar_action_menu_item_vertical_offset = 2131165621;
			
			public const int mtrl_badge_with_text_radius = 2131165622;
			
			public const int mtrl_bottomappbar_fabOffsetEndMode = 2131165623;
			
			public const int mtrl_bottomappbar_fab_bottom_margin = 2131165624;
			
			public const int mtrl_bottomappbar_fab_cradle_margin = 2131165625;
			
			public const int mtrl_bottomappbar_fab_cradle_rounded_corner_radius = 2131165626;
			
			public const int mtrl_bottomappbar_fab_cradle_vertical_offset = 2131165627;
			
			public const int mtrl_bottomappbar_height = 2131165628;
			
			public const int mtrl_btn_corner_radius = 2131165629;
			
			public const int mtrl_btn_dialog_btn_min_width = 2131165630;
			
			public const int mtrl_btn_disabled_elevation = 2131165631;
			
			public const int mtrl_btn_disabled_z = 2131165632;
			
			public const int mtrl_btn_elevation = 2131165633;
			
			public const int mtrl_btn_focused_z = 2131165634;
			
			public const int mtrl_btn_hovered_z = 2131165635;
			
			public const int mtrl_btn_icon_btn_padding_left = 2131165636;
			
			public const int mtrl_btn_icon_padding = 2131165637;
			
			public const int mtrl_btn_inset = 2131165638;
			
			public const int mtrl_btn_letter_spacing = 2131165639;
			
			public const int mtrl_btn_max_width = 2131165640;
			
			public const int mtrl_btn_padding_bottom = 2131165641;
			
			public const int mtrl_btn_padding_left = 2131165642;
			
			public const int mtrl_btn_padding_right = 2131165643;
			
			public const int mtrl_btn_padding_top = 2131165644;
			
			public const int mtrl_btn_pressed_z = 2131165645;
			
			public const int mtrl_btn_snackbar_margin_horizontal = 2131165646;
			
			public const int mtrl_btn_stroke_size = 2131165647;
			
			public const int mtrl_btn_text_btn_icon_padding = 2131165648;
			
			public const int mtrl_btn_text_btn_padding_left = 2131165649;
			
			public const int mtrl_btn_text_btn_padding_right = 2131165650;
			
			public const int mtrl_btn_text_size = 2131165651;
			
			public const int mtrl_btn_z = 2131165652;
			
			public const int mtrl_calendar_action_confirm_button_min_width = 2131165653;
			
			public const int mtrl_calendar_action_height = 2131165654;
			
			public const int mtrl_calendar_action_padding = 2131165655;
			
			public const int mtrl_calendar_bottom_padding = 2131165656;
			
			public const int mtrl_calendar_content_padding = 2131165657;
			
			public const int mtrl_calendar_days_of_week_height = 2131165664;
			
			public const int mtrl_calendar_day_corner = 2131165658;
			
			public const int mtrl_calendar_day_height = 2131165659;
			
			public const int mtrl_calendar_day_horizontal_padding = 2131165660;
			
			public const int mtrl_calendar_day_today_stroke = 2131165661;
			
			public const int mtrl_calendar_day_vertical_padding = 2131165662;
			
			public const int mtrl_calendar_day_width = 2131165663;
			
			public const int mtrl_calendar_dialog_background_inset = 2131165665;
			
			public const int mtrl_calendar_header_content_padding = 2131165666;
			
			public const int mtrl_calendar_header_content_padding_fullscreen = 2131165667;
			
			public const int mtrl_calendar_header_divider_thickness = 2131165668;
			
			public const int mtrl_calendar_header_height = 2131165669;
			
			public const int mtrl_calendar_header_height_fullscreen = 2131165670;
			
			public const int mtrl_calendar_header_selection_line_height = 2131165671;
			
			public const int mtrl_calendar_header_text_padding = 2131165672;
			
			public const int mtrl_calendar_header_toggle_margin_bottom = 2131165673;
			
			public const int mtrl_calendar_header_toggle_margin_top = 2131165674;
			
			public const int mtrl_calendar_landscape_header_width = 2131165675;
			
			public const int mtrl_calendar_maximum_default_fullscreen_minor_axis = 2131165676;
			
			public const int mtrl_calendar_month_horizontal_padding = 2131165677;
			
			public const int mtrl_calendar_month_vertical_padding = 2131165678;
			
			public const int mtrl_calendar_navigation_bottom_padding = 2131165679;
			
			public const int mtrl_calendar_navigation_height = 2131165680;
			
			public const int mtrl_calendar_navigation_top_padding = 2131165681;
			
			public const int mtrl_calendar_pre_l_text_clip_padding = 2131165682;
			
			public const int mtrl_calendar_selection_baseline_to_top_fullscreen = 2131165683;
			
			public const int mtrl_calendar_selection_text_baseline_to_bottom = 2131165684;
			
			public const int mtrl_calendar_selection_text_baseline_to_bottom_fullscreen = 2131165685;
			
			public const int mtrl_calendar_selection_text_baseline_to_top = 2131165686;
			
			public const int mtrl_calendar_text_input_padding_top = 2131165687;
			
			public const int mtrl_calendar_title_baseline_to_top = 2131165688;
			
			public const int mtrl_calendar_title_baseline_to_top_fullscreen = 2131165689;
			
			public const int mtrl_calendar_year_corner = 2131165690;
			
			public const int mtrl_calendar_year_height = 2131165691;
			
			public const int mtrl_calendar_year_horizontal_padding = 2131165692;
			
			public const int mtrl_calendar_year_vertical_padding = 2131165693;
			
			public const int mtrl_calendar_year_width = 2131165694;
			
			public const int mtrl_card_checked_icon_margin = 2131165695;
			
			public const int mtrl_card_checked_icon_size = 2131165696;
			
			public const int mtrl_card_corner_radius = 2131165697;
			
			public const int mtrl_card_dragged_z = 2131165698;
			
			public const int mtrl_card_elevation = 2131165699;
			
			public const int mtrl_card_spacing = 2131165700;
			
			public const int mtrl_chip_pressed_translation_z = 2131165701;
			
			public const int mtrl_chip_text_size = 2131165702;
			
			public const int mtrl_edittext_rectangle_top_offset = 2131165703;
			
			public const int mtrl_exposed_dropdown_menu_popup_elevation = 2131165704;
			
			public const int mtrl_exposed_dropdown_menu_popup_vertical_offset = 2131165705;
			
			public const int mtrl_exposed_dropdown_menu_popup_vertical_padding = 2131165706;
			
			public const int mtrl_extended_fab_bottom_padding = 2131165707;
			
			public const int mtrl_extended_fab_corner_radius = 2131165708;
			
			public const int mtrl_extended_fab_disabled_elevation = 2131165709;
			
			public const int mtrl_extended_fab_disabled_translation_z = 2131165710;
			
			public const int mtrl_extended_fab_elevation = 2131165711;
			
			public const int mtrl_extended_fab_end_padding = 2131165712;
			
			public const int mtrl_extended_fab_end_padding_icon = 2131165713;
			
			public const int mtrl_extended_fab_icon_size = 2131165714;
			
			public const int mtrl_extended_fab_icon_text_spacing = 2131165715;
			
			public const int mtrl_extended_fab_min_height = 2131165716;
			
			public const int mtrl_extended_fab_min_width = 2131165717;
			
			public const int mtrl_extended_fab_start_padding = 2131165718;
			
			public const int mtrl_extended_fab_start_padding_icon = 2131165719;
			
			public const int mtrl_extended_fab_top_padding = 2131165720;
			
			public const int mtrl_extended_fab_translation_z_base = 2131165721;
			
			public const int mtrl_extended_fab_translation_z_hovered_focused = 2131165722;
			
			public const int mtrl_extended_fab_translation_z_pressed = 2131165723;
			
			public const int mtrl_fab_elevation = 2131165724;
			
			public const int mtrl_fab_min_touch_target = 2131165725;
			
			public const int mtrl_fab_translation_z_hovered_focused = 2131165726;
			
			public const int mtrl_fab_translation_z_pressed = 2131165727;
			
			public const int mtrl_high_ripple_default_alpha = 2131165728;
			
			public const int mtrl_high_ripple_focused_alpha = 2131165729;
			
			public const int mtrl_high_ripple_hovered_alpha = 2131165730;
			
			public const int mtrl_high_ripple_pressed_alpha = 2131165731;
			
			public const int mtrl_large_touch_target = 2131165732;
			
			public const int mtrl_low_ripple_default_alpha = 2131165733;
			
			public const int mtrl_low_ripple_focused_alpha = 2131165734;
			
			public const int mtrl_low_ripple_hovered_alpha = 2131165735;
			
			public const int mtrl_low_ripple_pressed_alpha = 2131165736;
			
			public const int mtrl_min_touch_target_size = 2131165737;
			
			public const int mtrl_navigation_bar_item_default_icon_size = 2131165738;
			
			public const int mtrl_navigation_bar_item_default_margin = 2131165739;
			
			public const int mtrl_navigation_elevation = 2131165740;
			
			public const int mtrl_navigation_item_horizontal_padding = 2131165741;
			
			public const int mtrl_navigation_item_icon_padding = 2131165742;
			
			public const int mtrl_navigation_item_icon_size = 2131165743;
			
			public const int mtrl_navigation_item_shape_horizontal_margin = 2131165744;
			
			public const int mtrl_navigation_item_shape_vertical_margin = 2131165745;
			
			public const int mtrl_navigation_rail_active_text_size = 2131165746;
			
			public const int mtrl_navigation_rail_compact_width = 2131165747;
			
			public const int mtrl_navigation_rail_default_width = 2131165748;
			
			public const int mtrl_navigation_rail_elevation = 2131165749;
			
			public const int mtrl_navigation_rail_icon_margin = 2131165750;
			
			public const int mtrl_navigation_rail_icon_size = 2131165751;
			
			public const int mtrl_navigation_rail_margin = 2131165752;
			
			public const int mtrl_navigation_rail_text_bottom_margin = 2131165753;
			
			public const int mtrl_navigation_rail_text_size = 2131165754;
			
			public const int mtrl_progress_circular_inset = 2131165755;
			
			public const int mtrl_progress_circular_inset_extra_small = 2131165756;
			
			public const int mtrl_progress_circular_inset_medium = 2131165757;
			
			public const int mtrl_progress_circular_inset_small = 2131165758;
			
			public const int mtrl_progress_circular_radius = 2131165759;
			
			public const int mtrl_progress_circular_size = 2131165760;
			
			public const int mtrl_progress_circular_size_extra_small = 2131165761;
			
			public const int mtrl_progress_circular_size_medium = 2131165762;
			
			public const int mtrl_progress_circular_size_small = 2131165763;
			
			public const int mtrl_progress_circular_track_thickness_extra_small = 2131165764;
			
			public const int mtrl_progress_circular_track_thickness_medium = 2131165765;
			
			public const int mtrl_progress_circular_track_thickness_small = 2131165766;
			
			public const int mtrl_progress_indicator_full_rounded_corner_radius = 2131165767;
			
			public const int mtrl_progress_track_thickness = 2131165768;
			
			public const int mtrl_shape_corner_size_large_component = 2131165769;
			
			public const int mtrl_shape_corner_size_medium_component = 2131165770;
			
			public const int mtrl_shape_corner_size_small_component = 2131165771;
			
			public const int mtrl_slider_halo_radius = 2131165772;
			
			public const int mtrl_slider_label_padding = 2131165773;
			
			public const int mtrl_slider_label_radius = 2131165774;
			
			public const int mtrl_slider_label_square_side = 2131165775;
			
			public const int mtrl_slider_thumb_elevation = 2131165776;
			
			public const int mtrl_slider_thumb_radius = 2131165777;
			
			public const int mtrl_slider_track_height = 2131165778;
			
			public const int mtrl_slider_track_side_padding = 2131165779;
			
			public const int mtrl_slider_track_top = 2131165780;
			
			public const int mtrl_slider_widget_height = 2131165781;
			
			public const int mtrl_snackbar_action_text_color_alpha = 2131165782;
			
			public const int mtrl_snackbar_background_corner_radius = 2131165783;
			
			public const int mtrl_snackbar_background_overlay_color_alpha = 2131165784;
			
			public const int mtrl_snackbar_margin = 2131165785;
			
			public const int mtrl_snackbar_message_margin_horizontal = 2131165786;
			
			public const int mtrl_snackbar_padding_horizontal = 2131165787;
			
			public const int mtrl_switch_thumb_elevation = 2131165788;
			
			public const int mtrl_textinput_box_corner_radius_medium = 2131165789;
			
			public const int mtrl_textinput_box_corner_radius_small = 2131165790;
			
			public const int mtrl_textinput_box_label_cutout_padding = 2131165791;
			
			public const int mtrl_textinput_box_stroke_width_default = 2131165792;
			
			public const int mtrl_textinput_box_stroke_width_focused = 2131165793;
			
			public const int mtrl_textinput_counter_margin_start = 2131165794;
			
			public const int mtrl_textinput_end_icon_margin_start = 2131165795;
			
			public const int mtrl_textinput_outline_box_expanded_padding = 2131165796;
			
			public const int mtrl_textinput_start_icon_margin_end = 2131165797;
			
			public const int mtrl_toolbar_default_height = 2131165798;
			
			public const int mtrl_tooltip_arrowSize = 2131165799;
			
			public const int mtrl_tooltip_cornerSize = 2131165800;
			
			public const int mtrl_tooltip_minHeight = 2131165801;
			
			public const int mtrl_tooltip_minWidth = 2131165802;
			
			public const int mtrl_tooltip_padding = 2131165803;
			
			public const int mtrl_transition_shared_axis_slide_distance = 2131165804;
			
			public const int SolsaViaButtonText = 2131165305;
			
			public const int NewButtonCornerRadius = 2131165306;
			
			public const int NextButtonHeight = 2131165307;
			
			public const int notification_action_icon_size = 2131165805;
			
			public const int notification_action_text_size = 2131165806;
			
			public const int notification_big_circle_margin = 2131165807;
			
			public const int notification_content_margin_start = 2131165808;
			
			public const int notification_large_icon_height = 2131165809;
			
			public const int notification_large_icon_width = 2131165810;
			
			public const int notification_main_column_padding_top = 2131165811;
			
			public const int notification_media_narrow_margin = 2131165812;
			
			public const int notification_right_icon_size = 2131165813;
			
			public const int notification_right_side_padding_top = 2131165814;
			
			public const int notification_small_icon_background_padding = 2131165815;
			
			public const int notification_small_icon_size_as_large = 2131165816;
			
			public const int notification_subtext_size = 2131165817;
			
			public const int notification_top_pad = 2131165818;
			
			public const int notification_top_pad_large_text = 2131165819;
			
			public const int OfferIconViewSize = 2131165308;
			
			public const int onfidoButtonCornerRadius = 2131165820;
			
			public const int onfido_activity_horizontal_margin = 2131165821;
			
			public const int onfido_audio_pill_icon_margin = 2131165822;
			
			public const int onfido_audio_pill_margin = 2131165823;
			
			public const int onfido_audio_speaker_size = 2131165824;
			
			public const int onfido_autocapture_capture_button_margin_bottom = 2131165825;
			
			public const int onfido_autoplay_video_view_border_width = 2131165826;
			
			public const int onfido_autoplay_video_view_corner_radius = 2131165827;
			
			public const int onfido_avc_align_face_frame_corner_size = 2131165828;
			
			public const int onfido_avc_face_alignment_view_footer_height = 2131165829;
			
			public const int onfido_avc_feedback_label_view_height = 2131165830;
			
			public const int onfido_avc_head_turn_complete_stroke_width = 2131165831;
			
			public const int onfido_avc_head_turn_progress_stroke_width = 2131165832;
			
			public const int onfido_avc_head_turn_track_stroke_width = 2131165833;
			
			public const int onfido_avc_padding_oval_and_text = 2131165834;
			
			public const int onfido_avc_padding_track_and_oval = 2131165835;
			
			public const int onfido_avc_tick_icon_size = 2131165836;
			
			public const int onfido_bullets_margin_vertical = 2131165837;
			
			public const int onfido_button_horizontal_margin = 2131165838;
			
			public const int onfido_button_radius = 2131165839;
			
			public const int onfido_capture_frame_radius = 2131165840;
			
			public const int onfido_capture_frame_stroke_height = 2131165841;
			
			public const int onfido_capture_frame_stroke_width = 2131165842;
			
			public const int onfido_capture_instructions_inner_margin = 2131165843;
			
			public const int onfido_capture_instructions_outer_bottom_margin = 2131165844;
			
			public const int onfido_capture_instructions_outer_margin = 2131165845;
			
			public const int onfido_capture_instructions_outer_top_margin = 2131165846;
			
			public const int onfido_capture_label_margin_horizontal = 2131165847;
			
			public const int onfido_capture_rectangle_radius = 2131165848;
			
			public const int onfido_capture_validation_bubble_corners_radius = 2131165849;
			
			public const int onfido_capture_validation_bubble_icon_background_margin_left = 2131165850;
			
			public const int onfido_capture_validation_bubble_icon_background_margin_vertical = 2131165851;
			
			public const int onfido_capture_validation_bubble_icon_background_size = 2131165852;
			
			public const int onfido_capture_validation_bubble_icon_padding = 2131165853;
			
			public const int onfido_capture_validation_bubble_icon_size = 2131165854;
			
			public const int onfido_capture_validation_bubble_margin_top = 2131165855;
			
			public const int onfido_capture_validation_bubble_text_margin = 2131165856;
			
			public const int onfido_circular_progress_indicator_size = 2131165857;
			
			public const int onfido_circular_progress_thickness = 2131165858;
			
			public const int onfido_circular_progress_track_corner_radius = 2131165859;
			
			public const int onfido_cobranding_logo_left_margin = 2131165860;
			
			public const int onfido_cobranding_logo_right_margin = 2131165861;
			
			public const int onfido_confirmation_buttons_activity_horizontal_margin = 2131165862;
			
			public const int onfido_confirmation_buttons_inner_margin_horizontal = 2131165863;
			
			public const int onfido_confirmation_buttons_inner_margin_vertical = 2131165864;
			
			public const int onfido_confirmation_buttons_middle_margin = 2131165865;
			
			public const int onfido_corner_radius = 2131165866;
			
			public const int onfido_country_button_text_size = 2131165867;
			
			public const int onfido_country_selection_action_top_margin = 2131165868;
			
			public const int onfido_country_selection_bs_title_margin_vertical = 2131165869;
			
			public const int onfido_country_selection_list_margin_bottom = 2131165870;
			
			public const int onfido_country_selection_message_top_margin = 2131165871;
			
			public const int onfido_doc_capture_overlay_stroke_thick_width = 2131165872;
			
			public const int onfido_doc_capture_overlay_stroke_width = 2131165873;
			
			public const int onfido_doc_capture_tick_size = 2131165874;
			
			public const int onfido_document_capture_poa_big_overlay_horizontal_weight = 2131165875;
			
			public const int onfido_document_capture_poa_small_overlay_horizontal_weight = 2131165876;
			
			public const int onfido_document_capture_rectangle_top_margin = 2131165877;
			
			public const int onfido_document_capture_text_side_margin = 2131165878;
			
			public const int onfido_document_capture_video_progressbar_indicator_size = 2131165879;
			
			public const int onfido_document_format_selection_frame_padding = 2131165880;
			
			public const int onfido_document_format_selection_frame_padding_small = 2131165881;
			
			public const int onfido_document_format_selection_icon_space = 2131165882;
			
			public const int onfido_document_format_selection_item_space = 2131165883;
			
			public const int onfido_document_overlay_horizontal_weight = 2131165884;
			
			public const int onfido_document_selection_button_line_height_extra = 2131165885;
			
			public const int onfido_document_selection_icon_dimen = 2131165886;
			
			public const int onfido_document_selection_icon_margin_vertical = 2131165887;
			
			public const int onfido_document_selection_list_margin_top = 2131165888;
			
			public const int onfido_document_selection_margin_top = 2131165889;
			
			public const int onfido_document_selection_titles_margin = 2131165890;
			
			public const int onfido_face_capture_rectangle_top_margin = 2131165891;
			
			public const int onfido_face_overlay_aspect_ratio = 2131165892;
			
			public const int onfido_face_overlay_horizontal_weight = 2131165893;
			
			public const int onfido_flat_button_bottom_margin = 2131165894;
			
			public const int onfido_flat_button_height = 2131165895;
			
			public const int onfido_flat_button_horizontal_margin = 2131165896;
			
			public const int onfido_flat_button_stroke_width = 2131165897;
			
			public const int onfido_flat_button_text_line_spacing_extra = 2131165898;
			
			public const int onfido_flat_button_text_size = 2131165899;
			
			public const int onfido_french_dl_big_overlay_horizontal_weight = 2131165900;
			
			public const int onfido_french_dl_small_overlay_horizontal_weight = 2131165901;
			
			public const int onfido_fs_body_compact = 2131165902;
			
			public const int onfido_fs_body_regular = 2131165903;
			
			public const int onfido_fs_headline_large = 2131165904;
			
			public const int onfido_fs_medium = 2131165905;
			
			public const int onfido_fs_muted = 2131165906;
			
			public const int onfido_fs_normal = 2131165907;
			
			public const int onfido_fs_small = 2131165908;
			
			public const int onfido_fs_title_large = 2131165909;
			
			public const int onfido_fs_title_small = 2131165910;
			
			public const int onfido_fs_title_small_dp = 2131165911;
			
			public const int onfido_fs_title_xsmall_dp = 2131165912;
			
			public const int onfido_fs_ui_medium = 2131165913;
			
			public const int onfido_fs_ui_small = 2131165914;
			
			public const int onfido_fs_xxlarge = 2131165915;
			
			public const int onfido_green_tick_dimen = 2131165916;
			
			public const int onfido_horizontal_progress_bar_height = 2131165917;
			
			public const int onfido_horizontal_progress_bar_radius = 2131165918;
			
			public const int onfido_horizontal_progress_bar_stroke_width = 2131165919;
			
			public const int onfido_intro_screen_subtitle_icon_size = 2131165920;
			
			public const int onfido_italian_id_big_overlay_horizontal_weight = 2131165921;
			
			public const int onfido_italian_id_small_overlay_horizontal_weight = 2131165922;
			
			public const int onfido_line_height_extra_body_compact = 2131165923;
			
			public const int onfido_line_height_extra_body_regular = 2131165924;
			
			public const int onfido_line_height_extra_headline_large = 2131165925;
			
			public const int onfido_line_height_extra_muted = 2131165926;
			
			public const int onfido_line_height_extra_title_large = 2131165927;
			
			public const int onfido_line_height_extra_title_small = 2131165928;
			
			public const int onfido_line_height_extra_title_small_dp = 2131165929;
			
			public const int onfido_line_height_extra_ui_medium = 2131165930;
			
			public const int onfido_line_height_extra_ui_small = 2131165931;
			
			public const int onfido_liveness_challenge_digits_subtitle_size = 2131165932;
			
			public const int onfido_liveness_challenge_movement_arrow_height = 2131165933;
			
			public const int onfido_liveness_challenge_movement_arrow_top_margin = 2131165934;
			
			public const int onfido_liveness_challenge_movement_arrow_width = 2131165935;
			
			public const int onfido_liveness_challenge_movement_title_horizontal_margin = 2131165936;
			
			public const int onfido_liveness_challenges_error_view_icon_margin_bottom = 2131165937;
			
			public const int onfido_liveness_challenges_error_view_icon_size = 2131165938;
			
			public const int onfido_liveness_challenges_error_view_title_margin_bottom = 2131165939;
			
			public const int onfido_liveness_challenges_review_digits_margin_vertical = 2131165940;
			
			public const int onfido_liveness_challenges_review_digits_text_size = 2131165941;
			
			public const int onfido_liveness_challenges_review_instructions_padding = 2131165942;
			
			public const int onfido_liveness_challenges_review_margin = 2131165943;
			
			public const int onfido_liveness_challenges_review_movement_arrow_height = 2131165944;
			
			public const int onfido_liveness_challenges_review_movement_arrow_width = 2131165945;
			
			public const int onfido_liveness_challenges_review_radius = 2131165946;
			
			public const int onfido_liveness_face_detected_oval_padding = 2131165947;
			
			public const int onfido_liveness_face_detected_oval_stroke_width = 2131165948;
			
			public const int onfido_liveness_face_detected_tick_size = 2131165949;
			
			public const int onfido_liveness_face_detection_oval_dash_length = 2131165950;
			
			public const int onfido_liveness_info_image_margin = 2131165951;
			
			public const int onfido_liveness_info_text_spacing = 2131165952;
			
			public const int onfido_liveness_instructions_digits_inner_margin = 2131165953;
			
			public const int onfido_liveness_instructions_margin_horizontal = 2131165954;
			
			public const int onfido_liveness_intro_bullet_text_margin = 2131165955;
			
			public const int onfido_liveness_intro_separator_height = 2131165956;
			
			public const int onfido_liveness_intro_separator_margin_vertical = 2131165957;
			
			public const int onfido_liveness_intro_title_margin_top = 2131165958;
			
			public const int onfido_liveness_intro_video_bullet_margin_bottom = 2131165959;
			
			public const int onfido_liveness_intro_video_bullet_size = 2131165960;
			
			public const int onfido_liveness_intro_video_margin_horiz = 2131165961;
			
			public const int onfido_liveness_intro_video_margin_vertical = 2131165962;
			
			public const int onfido_liveness_turn_face_arrow_stroke_width = 2131165963;
			
			public const int onfido_liveness_wrong_turn_bubble_margin_top = 2131165964;
			
			public const int onfido_loading_error_state_button_corner_radius = 2131165965;
			
			public const int onfido_loading_error_state_button_height = 2131165966;
			
			public const int onfido_loading_error_state_button_icon_margin_right = 2131165967;
			
			public const int onfido_loading_error_state_button_icon_size = 2131165968;
			
			public const int onfido_loading_error_state_button_margin_vertical = 2131165969;
			
			public const int onfido_loading_error_state_button_title_margin_vertical = 2131165970;
			
			public const int onfido_loading_error_state_button_width = 2131165971;
			
			public const int onfido_loading_message_margin = 2131165972;
			
			public const int onfido_loading_view_circles_margin_bottom = 2131165973;
			
			public const int onfido_loading_view_inter_margin = 2131165974;
			
			public const int onfido_loading_view_max_circle_width = 2131165975;
			
			public const int onfido_margin_bottom_camera_button = 2131165976;
			
			public const int onfido_message_button_bottom_margin = 2131165977;
			
			public const int onfido_message_screen_text_margin_horizontal = 2131165978;
			
			public const int onfido_nfc_permission_steps_bottom_margin = 2131165979;
			
			public const int onfido_nfc_permission_steps_setting_icon_height = 2131165980;
			
			public const int onfido_nfc_permission_steps_setting_icon_margin = 2131165981;
			
			public const int onfido_nfc_permission_steps_setting_icon_width = 2131165982;
			
			public const int onfido_nfc_permission_steps_setting_text_margin_left = 2131165983;
			
			public const int onfido_nfc_permission_steps_top_margin = 2131165984;
			
			public const int onfido_nfc_scan_icon_height = 2131165985;
			
			public const int onfido_nfc_scan_icon_margin_bottom = 2131165986;
			
			public const int onfido_nfc_scan_icon_margin_top = 2131165987;
			
			public const int onfido_nfc_scan_icon_width = 2131165988;
			
			public const int onfido_nfc_scan_instruction_icon_size = 2131165989;
			
			public const int onfido_nfc_scan_subtitle_line_space = 2131165990;
			
			public const int onfido_nfc_scan_subtitle_margin_top = 2131165991;
			
			public const int onfido_nfc_scan_title_line_space = 2131165992;
			
			public const int onfido_nfc_scanning_bottom_dialog_button_space_top = 2131165993;
			
			public const int onfido_nfc_scanning_bottom_dialog_space_bottom = 2131165994;
			
			public const int onfido_nfc_scanning_bottom_dialog_space_horizontal = 2131165995;
			
			public const int onfido_nfc_scanning_bottom_dialog_space_top = 2131165996;
			
			public const int onfido_nfc_scanning_bottom_dialog_subtitle_margin_left = 2131165997;
			
			public const int onfido_nfc_scanning_bottom_dialog_subtitle_margin_right = 2131165998;
			
			public const int onfido_nfc_scanning_bottom_dialog_subtitle_space_bottom = 2131165999;
			
			public const int onfido_nfc_scanning_bottom_dialog_subtitle_space_top = 2131166000;
			
			public const int onfido_nfc_scanning_bottom_dialog_title_margin_left = 2131166001;
			
			public const int onfido_nfc_scanning_bottom_dialog_title_margin_right = 2131166002;
			
			public const int onfido_nfc_scanning_bottom_dialog_title_space_top = 2131166003;
			
			public const int onfido_nfc_select_icon_height = 2131166004;
			
			public const int onfido_nfc_select_icon_margin_bottom = 2131166005;
			
			public const int onfido_nfc_select_icon_margin_top = 2131166006;
			
			public const int onfido_nfc_select_icon_width = 2131166007;
			
			public const int onfido_nfc_select_steps_top_margin = 2131166008;
			
			public const int onfido_nfc_title_line_space = 2131166009;
			
			public const int onfido_nfc_title_subtitle_space = 2131166010;
			
			public const int onfido_nfc_title_top_margin = 2131166011;
			
			public const int onfido_outro_title_margin_bottom = 2131166012;
			
			public const int onfido_outro_title_margin_top = 2131166013;
			
			public const int onfido_passport_big_overlay_horizontal_weight = 2131166014;
			
			public const int onfido_passport_small_overlay_horizontal_weight = 2131166015;
			
			public const int onfido_permissions_recovery_action_margin_bottom = 2131166016;
			
			public const int onfido_permissions_recovery_bullet_items_margin = 2131166017;
			
			public const int onfido_permissions_recovery_subtitle_margin_bottom = 2131166018;
			
			public const int onfido_permissions_recovery_subtitle_margon_bottom = 2131166019;
			
			public const int onfido_permissions_request_action_margin_bottom = 2131166020;
			
			public const int onfido_permissions_request_explanation_margin_top = 2131166021;
			
			public const int onfido_permissions_request_icon_margin = 2131166022;
			
			public const int onfido_permissions_request_image_height = 2131166023;
			
			public const int onfido_permissions_request_image_margin_bottom = 2131166024;
			
			public const int onfido_permissions_request_image_width = 2131166025;
			
			public const int onfido_permissions_request_subtitle_margin_bottom = 2131166026;
			
			public const int onfido_permissions_request_tap_explanation_margin_bottom = 2131166027;
			
			public const int onfido_permissions_request_title_margin_bottom = 2131166028;
			
			public const int onfido_permissions_request_title_margin_top = 2131166029;
			
			public const int onfido_post_capture_bubble_bubble_arrow_height = 2131166030;
			
			public const int onfido_post_capture_bubble_bubble_arrow_margin_bottom = 2131166031;
			
			public const int onfido_post_capture_bubble_bubble_arrow_width = 2131166032;
			
			public const int onfido_post_capture_bubble_bullet_margin_right = 2131166033;
			
			public const int onfido_post_capture_bubble_bullet_size = 2131166034;
			
			public const int onfido_post_capture_bubble_icon_margin_right = 2131166035;
			
			public const int onfido_post_capture_bubble_icon_size = 2131166036;
			
			public const int onfido_post_capture_bubble_margin_bottom = 2131166037;
			
			public const int onfido_post_capture_bubble_margin_horiz = 2131166038;
			
			public const int onfido_post_capture_bubble_margin_top = 2131166039;
			
			public const int onfido_post_capture_bubble_margin_top_text = 2131166040;
			
			public const int onfido_post_capture_bubble_third_title_margin_top = 2131166041;
			
			public const int onfido_post_capture_bubble_title_margin_bottom = 2131166042;
			
			public const int onfido_post_capture_bubble_width = 2131166043;
			
			public const int onfido_post_capture_validation_bubble_stroke_width = 2131166044;
			
			public const int onfido_proof_of_address_document_details_bullet_margin = 2131166045;
			
			public const int onfido_proof_of_address_document_details_bullet_padding = 2131166046;
			
			public const int onfido_proof_of_address_document_details_enlarge_bottom = 2131166047;
			
			public const int onfido_proof_of_address_document_details_enlarge_padding = 2131166048;
			
			public const int onfido_proof_of_address_document_details_image_height = 2131166049;
			
			public const int onfido_proof_of_address_document_details_image_width = 2131166050;
			
			public const int onfido_proof_of_address_document_details_margin_left = 2131166051;
			
			public const int onfido_proof_of_address_document_details_margin_top = 2131166052;
			
			public const int onfido_proof_of_address_document_details_size = 2131166053;
			
			public const int onfido_proof_of_address_document_details_take_photo_margin_top = 2131166054;
			
			public const int onfido_proof_of_address_margin_top = 2131166055;
			
			public const int onfido_restricted_document_selection_country_picker_image_size = 2131166056;
			
			public const int onfido_restricted_document_selection_country_picker_min_height = 2131166057;
			
			public const int onfido_restricted_document_selection_document_type_image_size = 2131166058;
			
			public const int onfido_scroll_view_fading_edge_length = 2131166059;
			
			public const int onfido_shadowed_scroll_view_margin_bottom = 2131166060;
			
			public const int onfido_spacing_1x = 2131166061;
			
			public const int onfido_spacing_2x = 2131166062;
			
			public const int onfido_spacing_3x = 2131166063;
			
			public const int onfido_spacing_4x = 2131166064;
			
			public const int onfido_spacing_5x = 2131166065;
			
			public const int onfido_spacing_6x = 2131166066;
			
			public const int onfido_ss_large = 2131166067;
			
			public const int onfido_ss_small = 2131166068;
			
			public const int onfido_ss_xsmall = 2131166069;
			
			public const int onfido_title_message_margin = 2131166070;
			
			public const int onfido_toolbar_title_space_left = 2131166071;
			
			public const int onfido_upload_container_padding = 2131166072;
			
			public const int onfido_upload_dialog_card_view_width = 2131166073;
			
			public const int onfido_upload_message_text_size = 2131166074;
			
			public const int onfido_upload_progress_dialog_top_padding = 2131166075;
			
			public const int onfido_video_confirmation_text_margin_horizontal = 2131166076;
			
			public const int onfido_video_confirmation_text_margin_top = 2131166077;
			
			public const int onfido_video_view_margin_horizontal = 2131166078;
			
			public const int onfido_video_view_margin_vertical = 2131166079;
			
			public const int onfido_video_view_play_button_dimens = 2131166080;
			
			public const int onfido_video_view_stroke_width = 2131166081;
			
			public const int onfido_volume_warning_view_speaker_size = 2131166082;
			
			public const int onfido_watermark_bottom_margin = 2131166083;
			
			public const int onfido_watermark_padding = 2131166084;
			
			public const int onfido_welcome_icon_dimen = 2131166085;
			
			public const int onfido_welcome_icon_margin = 2131166086;
			
			public const int onfido_welcome_scroll_view_margin_bottom = 2131166087;
			
			public const int onfido_welcome_scroll_view_margin_top = 2131166088;
			
			public const int onfido_welcome_step_view_bullet_number_margin_horizontal = 2131166089;
			
			public const int onfido_welcome_step_view_bullet_separator_min_height = 2131166090;
			
			public const int onfido_welcome_title_top_margin = 2131166091;
			
			public const int PaddingBottomStickyButton = 2131165309;
			
			public const int PaddingExtraExtraLarge = 2131165310;
			
			public const int PaddingExtraLarge = 2131165311;
			
			public const int PaddingExtraSmall = 2131165312;
			
			public const int PaddingLarge = 2131165313;
			
			public const int PaddingMedium = 2131165314;
			
			public const int PaddingSmall = 2131165315;
			
			public const int PaddingSuperSmall = 2131165316;
			
			public const int payment_method_margin = 2131166092;
			
			public const int PinEntryBottomMargin = 2131165317;
			
			public const int PinEntryHeight = 2131165318;
			
			public const int PinEntryHorizontalMargin = 2131165319;
			
			public const int PinEntryLargeMargin = 2131165320;
			
			public const int PinEntryTopMargin = 2131165321;
			
			public const int place_autocomplete_button_padding = 2131166093;
			
			public const int place_autocomplete_powered_by_google_height = 2131166094;
			
			public const int place_autocomplete_powered_by_google_start = 2131166095;
			
			public const int place_autocomplete_prediction_height = 2131166096;
			
			public const int place_autocomplete_prediction_horizontal_margin = 2131166097;
			
			public const int place_autocomplete_prediction_primary_text = 2131166098;
			
			public const int place_autocomplete_prediction_secondary_text = 2131166099;
			
			public const int place_autocomplete_progress_horizontal_margin = 2131166100;
			
			public const int place_autocomplete_progress_size = 2131166101;
			
			public const int place_autocomplete_separator_start = 2131166102;
			
			public const int preference_dropdown_padding_start = 2131166103;
			
			public const int preference_icon_minWidth = 2131166104;
			
			public const int preference_seekbar_padding_horizontal = 2131166105;
			
			public const int preference_seekbar_padding_vertical = 2131166106;
			
			public const int preference_seekbar_value_minWidth = 2131166107;
			
			public const int PrimaryLinkButtonTextSize = 2131165322;
			
			public const int primary_button_height = 2131166108;
			
			public const int PriorityText = 2131165323;
			
			public const int PriorityTextSize = 2131165324;
			
			public const int ProductDetailHeaderTopMargin = 2131165325;
			
			public const int ProductDetailItemText = 2131165326;
			
			public const int ProductDetailsListItem = 2131165327;
			
			public const int ProductSelectionSectionDividerHeight = 2131165328;
			
			public const int ProductSummaryText = 2131165329;
			
			public const int ProductsListHeader = 2131165330;
			
			public const int ProgressBarHeight = 2131165331;
			
			public const int ProgressPopupPadding = 2131165332;
			
			public const int ProgressSpinnerSize = 2131165333;
			
			public const int QuoteBufferFooterHeaderBottomMargin = 2131165334;
			
			public const int QuoteBufferFooterHeaderTopMargin = 2131165335;
			
			public const int QuoteBufferHeaderTopPadding = 2131165336;
			
			public const int QuoteBufferPageVerticalSpacing = 2131165337;
			
			public const int QuoteItemDividerHeight = 2131165338;
			
			public const int QuoteSectionDividerHeight = 2131165339;
			
			public const int QuoteSummaryHeaderBottomMargin = 2131165340;
			
			public const int QuoteSummaryInstallmentText = 2131165341;
			
			public const int QuoteSummarySectionVerticalMargin = 2131165342;
			
			public const int QuoteSummaryTitleText = 2131165343;
			
			public const int QuoteSummaryTitleValueMargin = 2131165344;
			
			public const int RegisterInformationButtonLeftMargin = 2131165345;
			
			public const int RegistrationPlateBorderWidth = 2131165346;
			
			public const int RegistrationPlateCornerRadius = 2131165347;
			
			public const int RegistrationPlatePadding = 2131165348;
			
			public const int SecondaryLinkButtonTextSize = 2131165349;
			
			public const int SectionMargin = 2131165350;
			
			public const int SetupViewHeaderTextSize = 2131165351;
			
			public const int SetupViewImageSize = 2131165352;
			
			public const int SetupViewInformationTextSize = 2131165353;
			
			public const int SheetPopupItemHeight = 2131165354;
			
			public const int StandardBodyText = 2131165355;
			
			public const int StandardCardElevation = 2131165356;
			
			public const int StandardCornerRadius = 2131165357;
			
			public const int StandardDividerHeight = 2131165358;
			
			public const int StandardElevation = 2131165359;
			
			public const int StandardExternalSpacing = 2131165360;
			
			public const int StandardHeaderText = 2131165361;
			
			public const int StandardHugeExternalSpacing = 2131165362;
			
			public const int StandardInternalSpacing = 2131165363;
			
			public const int StandardLargeExternalSpacing = 2131165364;
			
			public const int StandardMediumExternalSpacing = 2131165365;
			
			public const int StandardRelatedElementSpacing = 2131165366;
			
			public const int StandardSubheaderText = 2131165367;
			
			public const int standard_double_margin = 2131166109;
			
			public const int standard_half_margin = 2131166110;
			
			public const int standard_margin = 2131166111;
			
			public const int standard_quarter_margin = 2131166112;
			
			public const int standard_three_quarters_margin = 2131166113;
			
			public const int StickyButtonSeparatorHeight = 2131165368;
			
			public const int StickyButtonSurround = 2131165369;
			
			public const int SubheaderLineSpacingExtra = 2131165370;
			
			public const int SubheaderText = 2131165371;
			
			public const int SupportImageRightMargin = 2131165372;
			
			public const int SupportItemHeight = 2131165373;
			
			public const int SupportItemImageWidth = 2131165374;
			
			public const int TagLineSpacingExtra = 2131165375;
			
			public const int TagText = 2131165376;
			
			public const int test_mtrl_calendar_day_cornerSize = 2131166114;
			
			public const int test_navigation_bar_active_item_max_width = 2131166115;
			
			public const int test_navigation_bar_active_item_min_width = 2131166116;
			
			public const int test_navigation_bar_active_text_size = 2131166117;
			
			public const int test_navigation_bar_elevation = 2131166118;
			
			public const int test_navigation_bar_height = 2131166119;
			
			public const int test_navigation_bar_icon_size = 2131166120;
			
			public const int test_navigation_bar_item_max_width = 2131166121;
			
			public const int test_navigation_bar_item_min_width = 2131166122;
			
			public const int test_navigation_bar_label_padding = 2131166123;
			
			public const int test_navigation_bar_shadow_height = 2131166124;
			
			public const int test_navigation_bar_text_size = 2131166125;
			
			public const int TextWithActionItemHorizontalPadding = 2131165377;
			
			public const int TextWithActionItemImagePadding = 2131165378;
			
			public const int thumb_size = 2131166126;
			
			public const int tick_size = 2131166127;
			
			public const int tool_bottom = 2131166128;
			
			public const int tool_left = 2131166129;
			
			public const int tool_right = 2131166130;
			
			public const int tool_top = 2131166131;
			
			public const int tooltip_corner_radius = 2131166132;
			
			public const int tooltip_horizontal_padding = 2131166133;
			
			public const int tooltip_margin = 2131166134;
			
			public const int tooltip_precise_anchor_extra_offset = 2131166135;
			
			public const int tooltip_precise_anchor_threshold = 2131166136;
			
			public const int tooltip_textsize = 2131166137;
			
			public const int tooltip_vertical_padding = 2131166138;
			
			public const int tooltip_y_offset_non_touch = 2131166139;
			
			public const int tooltip_y_offset_touch = 2131166140;
			
			public const int TitleDetailHorizontalVerticalPadding = 2131165379;
			
			public const int TitleLineSpacingExtra = 2131165380;
			
			public const int TitleText = 2131165381;
			
			public const int ToolbarText = 2131165382;
			
			public const int track_size = 2131166141;
			
			public const int UsernameMaxWidth = 2131165383;
			
			public const int WelcomeText = 2131165384;
		}
	}
}
#pragma warning restore 1591
