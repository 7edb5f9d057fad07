#pragma warning disable 1591

namespace SolsaVia.Droid {
    
    
    public partial class Resource {
        
        public partial class Attribute {
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public class Boolean {
            
            public const int abc_action_bar_embed_tabs = 2131034112;
            
            public const int abc_config_actionMenuItemAllCaps = 2131034113;
            
            public const int config_materialPreferenceIconSpaceReserved = 2131034114;
            
            public const int enable_system_alarm_service_default = 2131034115;
            
            public const int enable_system_foreground_service_default = 2131034116;
            
            public const int enable_system_job_service_default = 2131034117;
            
            public const int mtrl_btn_textappearance_all_caps = 2131034118;
            
            public const int onfido_is_tablet = 2131034119;
            
            public const int onfido_show_confirmation_buttons_horizontally = 2131034120;
            
            public const int onfido_validation_bubble_tight_mode = 2131034121;
            
            public const int workmanager_test_configuration = 2131034122;
            
            static Boolean() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean() {
            }
        }
        
        public partial class Color {
            
            public const int abc_background_cache_hint_selector_material_dark = 2131099817;
            
            public const int abc_background_cache_hint_selector_material_light = 2131099818;
            
            public const int abc_btn_colored_borderless_text_material = 2131099819;
            
            public const int abc_btn_colored_text_material = 2131099820;
            
            public const int abc_color_highlight_material = 2131099821;
            
            public const int abc_decor_view_status_guard = 2131099822;
            
            public const int abc_decor_view_status_guard_light = 2131099823;
            
            public const int abc_hint_foreground_material_dark = 2131099824;
            
            public const int abc_hint_foreground_material_light = 2131099825;
            
            public const int abc_primary_text_disable_only_material_dark = 2131099826;
            
            public const int abc_primary_text_disable_only_material_light = 2131099827;
            
            public const int abc_primary_text_material_dark = 2131099828;
            
            public const int abc_primary_text_material_light = 2131099829;
            
            public const int abc_search_url_text = 2131099830;
            
            public const int abc_search_url_text_normal = 2131099831;
            
            public const int abc_search_url_text_pressed = 2131099832;
            
            public const int abc_search_url_text_selected = 2131099833;
            
            public const int abc_secondary_text_material_dark = 2131099834;
            
            public const int abc_secondary_text_material_light = 2131099835;
            
            public const int abc_tint_btn_checkable = 2131099836;
            
            public const int abc_tint_default = 2131099837;
            
            public const int abc_tint_edittext = 2131099838;
            
            public const int abc_tint_seek_thumb = 2131099839;
            
            public const int abc_tint_spinner = 2131099840;
            
            public const int abc_tint_switch_track = 2131099841;
            
            public const int Accent = 2131099648;
            
            public const int accent_material_dark = 2131099842;
            
            public const int accent_material_light = 2131099843;
            
            public const int AccountHelpAvailability = 2131099649;
            
            public const int androidx_core_ripple_material_light = 2131099844;
            
            public const int androidx_core_secondary_text_default_material_light = 2131099845;
            
            public const int AppInformationText = 2131099650;
            
            public const int AppWelcomeText = 2131099651;
            
            public const int app_icon_background = 2131099846;
            
            public const int AuthenticationStatusBar = 2131099652;
            
            public const int backgroundColorNote = 2131099847;
            
            public const int BackgroundPrimary = 2131099653;
            
            public const int BackgroundSecondary = 2131099654;
            
            public const int BackgroundStandard = 2131099655;
            
            public const int BackgroundTertiary = 2131099656;
            
            public const int background_floating_material_dark = 2131099848;
            
            public const int background_floating_material_light = 2131099849;
            
            public const int background_material_dark = 2131099850;
            
            public const int background_material_light = 2131099851;
            
            public const int biometric_error_color = 2131099852;
            
            public const int black = 2131099853;
            
            public const int BrandMessenger_accent = 2131099657;
            
            public const int BrandMessenger_actionBarColor = 2131099658;
            
            public const int BrandMessenger_actionBarTextColor = 2131099659;
            
            public const int BrandMessenger_conversationBackground = 2131099660;
            
            public const int BrandMessenger_statusBarColor = 2131099661;
            
            public const int BrandMessenger_userMessageBackground = 2131099662;
            
            public const int BrandMessenger_userMessageText = 2131099663;
            
            public const int BrandPrimary = 2131099664;
            
            public const int BrandPrimaryVariant = 2131099665;
            
            public const int BrandSecondary = 2131099666;
            
            public const int BrandSecondaryDisabled = 2131099667;
            
            public const int BrandSecondaryVariant = 2131099668;
            
            public const int BrandTertiary = 2131099669;
            
            public const int bright_foreground_disabled_material_dark = 2131099854;
            
            public const int bright_foreground_disabled_material_light = 2131099855;
            
            public const int bright_foreground_inverse_material_dark = 2131099856;
            
            public const int bright_foreground_inverse_material_light = 2131099857;
            
            public const int bright_foreground_material_dark = 2131099858;
            
            public const int bright_foreground_material_light = 2131099859;
            
            public const int browser_actions_bg_grey = 2131099860;
            
            public const int browser_actions_divider_color = 2131099861;
            
            public const int browser_actions_text_color = 2131099862;
            
            public const int browser_actions_title_color = 2131099863;
            
            public const int BulletTextColor = 2131099670;
            
            public const int ButtonBackgroundDisabled = 2131099671;
            
            public const int button_material_dark = 2131099864;
            
            public const int button_material_light = 2131099865;
            
            public const int CallButtonBackground = 2131099672;
            
            public const int CaptionText = 2131099673;
            
            public const int CardHeaderBackground = 2131099674;
            
            public const int CardHeaderTitleText = 2131099675;
            
            public const int CardNotificationCallToActionText = 2131099676;
            
            public const int CardNotificationErrorSeparator = 2131099677;
            
            public const int CardNotificationWarningSeparator = 2131099678;
            
            public const int CardProgressBackground = 2131099679;
            
            public const int CardStatusIndicatorUrgent = 2131099680;
            
            public const int CardViewBackground = 2131099681;
            
            public const int cardview_dark_background = 2131099866;
            
            public const int cardview_light_background = 2131099867;
            
            public const int cardview_shadow_end_color = 2131099868;
            
            public const int cardview_shadow_start_color = 2131099869;
            
            public const int checkbox_themeable_attribute_color = 2131099870;
            
            public const int colorAccent = 2131099871;
            
            public const int colorPrimary = 2131099872;
            
            public const int ColorPrimary = 2131099682;
            
            public const int colorPrimaryDark = 2131099873;
            
            public const int common_google_signin_btn_text_dark = 2131099874;
            
            public const int common_google_signin_btn_text_dark_default = 2131099875;
            
            public const int common_google_signin_btn_text_dark_disabled = 2131099876;
            
            public const int common_google_signin_btn_text_dark_focused = 2131099877;
            
            public const int common_google_signin_btn_text_dark_pressed = 2131099878;
            
            public const int common_google_signin_btn_text_light = 2131099879;
            
            public const int common_google_signin_btn_text_light_default = 2131099880;
            
            public const int common_google_signin_btn_text_light_disabled = 2131099881;
            
            public const int common_google_signin_btn_text_light_focused = 2131099882;
            
            public const int common_google_signin_btn_text_light_pressed = 2131099883;
            
            public const int common_google_signin_btn_tint = 2131099884;
            
            public const int ConfirmVehicleCardSelected = 2131099683;
            
            public const int ContainerDeterministicDetailsColor = 2131099684;
            
            public const int DarkHeaderBackground = 2131099685;
            
            public const int DarkHeaderTextColor = 2131099686;
            
            public const int DeactivatedInvertedText = 2131099687;
            
            public const int DeactivatedText = 2131099688;
            
            public const int Description = 2131099689;
            
            public const int design_bottom_navigation_shadow_color = 2131099885;
            
            public const int design_box_stroke_color = 2131099886;
            
            public const int design_dark_default_color_background = 2131099887;
            
            public const int design_dark_default_color_error = 2131099888;
            
            public const int design_dark_default_color_on_background = 2131099889;
            
            public const int design_dark_default_color_on_error = 2131099890;
            
            public const int design_dark_default_color_on_primary = 2131099891;
            
            public const int design_dark_default_color_on_secondary = 2131099892;
            
            public const int design_dark_default_color_on_surface = 2131099893;
            
            public const int design_dark_default_color_primary = 2131099894;
            
            public const int design_dark_default_color_primary_dark = 2131099895;
            
            public const int design_dark_default_color_primary_variant = 2131099896;
            
            public const int design_dark_default_color_secondary = 2131099897;
            
            public const int design_dark_default_color_secondary_variant = 2131099898;
            
            public const int design_dark_default_color_surface = 2131099899;
            
            public const int design_default_color_background = 2131099900;
            
            public const int design_default_color_error = 2131099901;
            
            public const int design_default_color_on_background = 2131099902;
            
            public const int design_default_color_on_error = 2131099903;
            
            public const int design_default_color_on_primary = 2131099904;
            
            public const int design_default_color_on_secondary = 2131099905;
            
            public const int design_default_color_on_surface = 2131099906;
            
            public const int design_default_color_primary = 2131099907;
            
            public const int design_default_color_primary_dark = 2131099908;
            
            public const int design_default_color_primary_variant = 2131099909;
            
            public const int design_default_color_secondary = 2131099910;
            
            public const int design_default_color_secondary_variant = 2131099911;
            
            public const int design_default_color_surface = 2131099912;
            
            public const int design_error = 2131099913;
            
            public const int design_fab_shadow_end_color = 2131099914;
            
            public const int design_fab_shadow_mid_color = 2131099915;
            
            public const int design_fab_shadow_start_color = 2131099916;
            
            public const int design_fab_stroke_end_inner_color = 2131099917;
            
            public const int design_fab_stroke_end_outer_color = 2131099918;
            
            public const int design_fab_stroke_top_inner_color = 2131099919;
            
            public const int design_fab_stroke_top_outer_color = 2131099920;
            
            public const int design_icon_tint = 2131099921;
            
            public const int design_snackbar_background_color = 2131099922;
            
            public const int DetailsStatusBackground = 2131099690;
            
            public const int DetailsStatusNormal = 2131099691;
            
            public const int DetailsStatusSevere = 2131099692;
            
            public const int DetailsStatusWarning = 2131099693;
            
            public const int dim_foreground_disabled_material_dark = 2131099923;
            
            public const int dim_foreground_disabled_material_light = 2131099924;
            
            public const int dim_foreground_material_dark = 2131099925;
            
            public const int dim_foreground_material_light = 2131099926;
            
            public const int DividerDark = 2131099694;
            
            public const int DividerDarkInverted = 2131099695;
            
            public const int DividerLight = 2131099696;
            
            public const int DividerNotification = 2131099697;
            
            public const int EntryBorder = 2131099698;
            
            public const int EntryError = 2131099699;
            
            public const int ErrorText = 2131099700;
            
            public const int error_color_material_dark = 2131099927;
            
            public const int error_color_material_light = 2131099928;
            
            public const int ExpandableTextSelectedBackground = 2131099701;
            
            public const int FingerprintDialogButtonText = 2131099702;
            
            public const int foreground_material_dark = 2131099929;
            
            public const int foreground_material_light = 2131099930;
            
            public const int gray = 2131099931;
            
            public const int HeaderText = 2131099703;
            
            public const int highlighted_text_material_dark = 2131099932;
            
            public const int highlighted_text_material_light = 2131099933;
            
            public const int Inactive = 2131099704;
            
            public const int InformationText = 2131099705;
            
            public const int InputBorder = 2131099706;
            
            public const int InputText = 2131099707;
            
            public const int InvertedText = 2131099708;
            
            public const int label_color = 2131099934;
            
            public const int LightInvertedText = 2131099709;
            
            public const int LightText = 2131099710;
            
            public const int lineColor = 2131099935;
            
            public const int Link = 2131099711;
            
            public const int LinkButton = 2131099712;
            
            public const int LinkColor = 2131099713;
            
            public const int LinkText = 2131099714;
            
            public const int ListItemText = 2131099715;
            
            public const int LoadingDialogSpinner = 2131099716;
            
            public const int LoadingDialogText = 2131099717;
            
            public const int LoadingPopupBackgroundColor = 2131099718;
            
            public const int LowPriorityText = 2131099719;
            
            public const int LoyaltyViewBackground = 2131099720;
            
            public const int LoyaltyViewMessageText = 2131099721;
            
            public const int material_blue_grey_800 = 2131099936;
            
            public const int material_blue_grey_900 = 2131099937;
            
            public const int material_blue_grey_950 = 2131099938;
            
            public const int material_cursor_color = 2131099939;
            
            public const int material_deep_teal_200 = 2131099940;
            
            public const int material_deep_teal_500 = 2131099941;
            
            public const int material_grey_100 = 2131099942;
            
            public const int material_grey_300 = 2131099943;
            
            public const int material_grey_50 = 2131099944;
            
            public const int material_grey_600 = 2131099945;
            
            public const int material_grey_800 = 2131099946;
            
            public const int material_grey_850 = 2131099947;
            
            public const int material_grey_900 = 2131099948;
            
            public const int material_on_background_disabled = 2131099949;
            
            public const int material_on_background_emphasis_high_type = 2131099950;
            
            public const int material_on_background_emphasis_medium = 2131099951;
            
            public const int material_on_primary_disabled = 2131099952;
            
            public const int material_on_primary_emphasis_high_type = 2131099953;
            
            public const int material_on_primary_emphasis_medium = 2131099954;
            
            public const int material_on_surface_disabled = 2131099955;
            
            public const int material_on_surface_emphasis_high_type = 2131099956;
            
            public const int material_on_surface_emphasis_medium = 2131099957;
            
            public const int material_on_surface_stroke = 2131099958;
            
            public const int material_slider_active_tick_marks_color = 2131099959;
            
            public const int material_slider_active_track_color = 2131099960;
            
            public const int material_slider_halo_color = 2131099961;
            
            public const int material_slider_inactive_tick_marks_color = 2131099962;
            
            public const int material_slider_inactive_track_color = 2131099963;
            
            public const int material_slider_thumb_color = 2131099964;
            
            public const int material_timepicker_button_background = 2131099965;
            
            public const int material_timepicker_button_stroke = 2131099966;
            
            public const int material_timepicker_clockface = 2131099968;
            
            public const int material_timepicker_clock_text_color = 2131099967;
            
            public const int material_timepicker_modebutton_tint = 2131099969;
            
            public const int mtrl_btn_bg_color_selector = 2131099970;
            
            public const int mtrl_btn_ripple_color = 2131099971;
            
            public const int mtrl_btn_stroke_color_selector = 2131099972;
            
            public const int mtrl_btn_text_btn_bg_color_selector = 2131099973;
            
            public const int mtrl_btn_text_btn_ripple_color = 2131099974;
            
            public const int mtrl_btn_text_color_disabled = 2131099975;
            
            public const int mtrl_btn_text_color_selector = 2131099976;
            
            public const int mtrl_btn_transparent_bg_color = 2131099977;
            
            public const int mtrl_calendar_item_stroke_color = 2131099978;
            
            public const int mtrl_calendar_selected_range = 2131099979;
            
            public const int mtrl_card_view_foreground = 2131099980;
            
            public const int mtrl_card_view_ripple = 2131099981;
            
            public const int mtrl_chip_background_color = 2131099982;
            
            public const int mtrl_chip_close_icon_tint = 2131099983;
            
            public const int mtrl_chip_surface_color = 2131099984;
            
            public const int mtrl_chip_text_color = 2131099985;
            
            public const int mtrl_choice_chip_background_color = 2131099986;
            
            public const int mtrl_choice_chip_ripple_color = 2131099987;
            
            public const int mtrl_choice_chip_text_color = 2131099988;
            
            public const int mtrl_error = 2131099989;
            
            public const int mtrl_fab_bg_color_selector = 2131099990;
            
            public const int mtrl_fab_icon_text_color_selector = 2131099991;
            
            public const int mtrl_fab_ripple_color = 2131099992;
            
            public const int mtrl_filled_background_color = 2131099993;
            
            public const int mtrl_filled_icon_tint = 2131099994;
            
            public const int mtrl_filled_stroke_color = 2131099995;
            
            public const int mtrl_indicator_text_color = 2131099996;
            
            public const int mtrl_navigation_bar_colored_item_tint = 2131099997;
            
            public const int mtrl_navigation_bar_colored_ripple_color = 2131099998;
            
            public const int mtrl_navigation_bar_item_tint = 2131099999;
            
            public const int mtrl_navigation_bar_ripple_color = 2131100000;
            
            public const int mtrl_navigation_item_background_color = 2131100001;
            
            public const int mtrl_navigation_item_icon_tint = 2131100002;
            
            public const int mtrl_navigation_item_text_color = 2131100003;
            
            public const int mtrl_on_primary_text_btn_text_color_selector = 2131100004;
            
            public const int mtrl_on_surface_ripple_color = 2131100005;
            
            public const int mtrl_outlined_icon_tint = 2131100006;
            
            public const int mtrl_outlined_stroke_color = 2131100007;
            
            public const int mtrl_popupmenu_overlay_color = 2131100008;
            
            public const int mtrl_scrim_color = 2131100009;
            
            public const int mtrl_tabs_colored_ripple_color = 2131100010;
            
            public const int mtrl_tabs_icon_color_selector = 2131100011;
            
            public const int mtrl_tabs_icon_color_selector_colored = 2131100012;
            
            public const int mtrl_tabs_legacy_text_color_selector = 2131100013;
            
            public const int mtrl_tabs_ripple_color = 2131100014;
            
            public const int mtrl_textinput_default_box_stroke_color = 2131100016;
            
            public const int mtrl_textinput_disabled_color = 2131100017;
            
            public const int mtrl_textinput_filled_box_default_background_color = 2131100018;
            
            public const int mtrl_textinput_focused_box_stroke_color = 2131100019;
            
            public const int mtrl_textinput_hovered_box_stroke_color = 2131100020;
            
            public const int mtrl_text_btn_text_color_selector = 2131100015;
            
            public const int SolsaViaDividerDark = 2131099722;
            
            public const int NavHubCheckedText = 2131099723;
            
            public const int NavHubDefaultText = 2131099724;
            
            public const int NewRegistrationBackground = 2131099725;
            
            public const int notification_action_color_filter = 2131100021;
            
            public const int notification_icon_bg_color = 2131100022;
            
            public const int notification_material_background_media_default_color = 2131100023;
            
            public const int onfidoColorAccent = 2131100024;
            
            public const int onfidoColorPrimary = 2131100025;
            
            public const int onfidoColorPrimaryDark = 2131100026;
            
            public const int onfidoPrimaryButtonColor = 2131100027;
            
            public const int onfidoPrimaryButtonColorPressed = 2131100028;
            
            public const int onfidoPrimaryButtonTextColor = 2131100029;
            
            public const int onfidoTextColorPrimary = 2131100030;
            
            public const int onfidoTextColorSecondary = 2131100031;
            
            public const int onfido_autoplay_video_view_placeholder_color = 2131100032;
            
            public const int onfido_avc_dark_tint = 2131100033;
            
            public const int onfido_avc_error = 2131100034;
            
            public const int onfido_avc_guidance_animation_background = 2131100035;
            
            public const int onfido_black = 2131100036;
            
            public const int onfido_black_80 = 2131100037;
            
            public const int onfido_black_o_50 = 2131100038;
            
            public const int onfido_border_grey = 2131100039;
            
            public const int onfido_brand_primary_500 = 2131100040;
            
            public const int onfido_camera_blur = 2131100041;
            
            public const int onfido_circula_progress_track_color = 2131100042;
            
            public const int onfido_color_neutral_900 = 2131100043;
            
            public const int onfido_country_selection_bottom_sheet = 2131100044;
            
            public const int onfido_dark_200 = 2131100045;
            
            public const int onfido_dark_300 = 2131100046;
            
            public const int onfido_dark_500 = 2131100047;
            
            public const int onfido_dark_500_o_80 = 2131100048;
            
            public const int onfido_doc_capture_detected_rectangle_fill_color = 2131100049;
            
            public const int onfido_doc_capture_detected_rectangle_stroke_color = 2131100050;
            
            public const int onfido_doc_capture_oval_success = 2131100051;
            
            public const int onfido_doc_capture_overlay_stroke_success = 2131100052;
            
            public const int onfido_doc_capture_tick_success = 2131100053;
            
            public const int onfido_light_200 = 2131100054;
            
            public const int onfido_light_300_o_30 = 2131100055;
            
            public const int onfido_light_400 = 2131100056;
            
            public const int onfido_light_400_o_15 = 2131100057;
            
            public const int onfido_light_blue = 2131100058;
            
            public const int onfido_light_green = 2131100059;
            
            public const int onfido_medium_500 = 2131100060;
            
            public const int onfido_medium_600 = 2131100061;
            
            public const int onfido_neutral_400 = 2131100062;
            
            public const int onfido_post_capture_error = 2131100063;
            
            public const int onfido_post_capture_warning = 2131100064;
            
            public const int onfido_scroll_view_fading_edge_color = 2131100065;
            
            public const int onfido_semi_transparent_blue = 2131100066;
            
            public const int onfido_step_indicator_background = 2131100067;
            
            public const int onfido_step_indicator_foreground = 2131100068;
            
            public const int onfido_transparent = 2131100069;
            
            public const int onfido_video_view_stroke = 2131100070;
            
            public const int onfido_watermark_color_grey = 2131100071;
            
            public const int onfido_watermark_color_white = 2131100072;
            
            public const int onfido_white = 2131100073;
            
            public const int onfido_white_15 = 2131100074;
            
            public const int onfido_white_60 = 2131100075;
            
            public const int onfido_white_80 = 2131100076;
            
            public const int onfido_white_85 = 2131100077;
            
            public const int onfido_white_90 = 2131100078;
            
            public const int PageIndicatorNotSelected = 2131099726;
            
            public const int PieChartTextColor = 2131099727;
            
            public const int place_autocomplete_prediction_primary_text = 2131100079;
            
            public const int place_autocomplete_prediction_primary_text_highlight = 2131100080;
            
            public const int place_autocomplete_prediction_secondary_text = 2131100081;
            
            public const int place_autocomplete_search_hint = 2131100082;
            
            public const int place_autocomplete_search_text = 2131100083;
            
            public const int place_autocomplete_separator = 2131100084;
            
            public const int PlumDark = 2131099728;
            
            public const int PlumLight = 2131099729;
            
            public const int PlumMain = 2131099730;
            
            public const int preference_fallback_accent_color = 2131100085;
            
            public const int Primary050 = 2131099731;
            
            public const int Primary100 = 2131099732;
            
            public const int Primary200 = 2131099733;
            
            public const int Primary300 = 2131099734;
            
            public const int Primary400 = 2131099735;
            
            public const int Primary500 = 2131099736;
            
            public const int Primary600 = 2131099737;
            
            public const int Primary700 = 2131099738;
            
            public const int Primary800 = 2131099739;
            
            public const int Primary900 = 2131099740;
            
            public const int PrimaryButtonBackground = 2131099741;
            
            public const int PrimaryButtonBackgroundSelected = 2131099742;
            
            public const int primaryColor = 2131100086;
            
            public const int PrimaryDisabled = 2131099743;
            
            public const int PrimaryDisabledText = 2131099744;
            
            public const int PrimaryLinkButton = 2131099745;
            
            public const int PrimaryText = 2131099746;
            
            public const int primary_dark_material_dark = 2131100087;
            
            public const int primary_dark_material_light = 2131100088;
            
            public const int primary_material_dark = 2131100089;
            
            public const int primary_material_light = 2131100090;
            
            public const int primary_text_default_material_dark = 2131100091;
            
            public const int primary_text_default_material_light = 2131100092;
            
            public const int primary_text_disabled_material_dark = 2131100093;
            
            public const int primary_text_disabled_material_light = 2131100094;
            
            public const int QuoteSummaryBackground = 2131099747;
            
            public const int QuoteSummaryDivider = 2131099748;
            
            public const int radiobutton_themeable_attribute_color = 2131100095;
            
            public const int RegistrationPlateBorder = 2131099749;
            
            public const int ripple_material_dark = 2131100096;
            
            public const int ripple_material_light = 2131100097;
            
            public const int Secondary050 = 2131099750;
            
            public const int Secondary100 = 2131099751;
            
            public const int Secondary200 = 2131099752;
            
            public const int Secondary300 = 2131099753;
            
            public const int Secondary400 = 2131099754;
            
            public const int Secondary500 = 2131099755;
            
            public const int Secondary600 = 2131099756;
            
            public const int Secondary700 = 2131099757;
            
            public const int Secondary800 = 2131099758;
            
            public const int Secondary900 = 2131099759;
            
            public const int secondary_text_default_material_dark = 2131100098;
            
            public const int secondary_text_default_material_light = 2131100099;
            
            public const int secondary_text_disabled_material_dark = 2131100100;
            
            public const int secondary_text_disabled_material_light = 2131100101;
            
            public const int SettingsFooterText = 2131099760;
            
            public const int SetupViewText = 2131099761;
            
            public const int ShadowEndColor = 2131099762;
            
            public const int SheetPopupNegativeItemText = 2131099763;
            
            public const int SkyBlue = 2131099764;
            
            public const int Standard050 = 2131099765;
            
            public const int Standard100 = 2131099766;
            
            public const int Standard200 = 2131099767;
            
            public const int Standard300 = 2131099768;
            
            public const int Standard400 = 2131099769;
            
            public const int Standard500 = 2131099770;
            
            public const int Standard600 = 2131099771;
            
            public const int Standard700 = 2131099772;
            
            public const int Standard800 = 2131099773;
            
            public const int Standard900 = 2131099774;
            
            public const int StandardText = 2131099775;
            
            public const int StatusError = 2131099776;
            
            public const int StatusErrorTint = 2131099777;
            
            public const int StatusErrorVariant = 2131099778;
            
            public const int StatusInformation = 2131099779;
            
            public const int StatusInformationTint = 2131099780;
            
            public const int StatusInformationVariant = 2131099781;
            
            public const int StatusSuccess = 2131099782;
            
            public const int StatusSuccessTint = 2131099783;
            
            public const int StatusSuccessVariant = 2131099784;
            
            public const int StatusWarning = 2131099785;
            
            public const int StatusWarningTint = 2131099786;
            
            public const int StatusWarningVariant = 2131099787;
            
            public const int stroke_color = 2131100102;
            
            public const int switch_thumb_disabled_material_dark = 2131100103;
            
            public const int switch_thumb_disabled_material_light = 2131100104;
            
            public const int switch_thumb_material_dark = 2131100105;
            
            public const int switch_thumb_material_light = 2131100106;
            
            public const int switch_thumb_normal_material_dark = 2131100107;
            
            public const int switch_thumb_normal_material_light = 2131100108;
            
            public const int TealDark = 2131099788;
            
            public const int TealDarkest = 2131099789;
            
            public const int TealLight = 2131099790;
            
            public const int TealMain = 2131099791;
            
            public const int Tertiary050 = 2131099792;
            
            public const int Tertiary100 = 2131099793;
            
            public const int Tertiary200 = 2131099794;
            
            public const int Tertiary300 = 2131099795;
            
            public const int Tertiary400 = 2131099796;
            
            public const int Tertiary500 = 2131099797;
            
            public const int Tertiary600 = 2131099798;
            
            public const int Tertiary700 = 2131099799;
            
            public const int Tertiary800 = 2131099800;
            
            public const int Tertiary900 = 2131099801;
            
            public const int test_mtrl_calendar_day = 2131100109;
            
            public const int test_mtrl_calendar_day_selected = 2131100110;
            
            public const int textColor = 2131100111;
            
            public const int textColorNote = 2131100112;
            
            public const int TextInverted = 2131099802;
            
            public const int TextInvertedDisabled = 2131099803;
            
            public const int TextPrimary = 2131099804;
            
            public const int TextSecondary = 2131099805;
            
            public const int TextSecondaryDisabled = 2131099806;
            
            public const int TextStandard = 2131099807;
            
            public const int TextTertiary = 2131099808;
            
            public const int TextValueColor = 2131099809;
            
            public const int TextValueLinkColor = 2131099810;
            
            public const int TextValueTitleColor = 2131099811;
            
            public const int TextWithActionItemBackground = 2131099812;
            
            public const int TextWithActionItemSelectedBackground = 2131099813;
            
            public const int text_button_call = 2131100113;
            
            public const int text_button_primary = 2131100114;
            
            public const int text_button_secondary = 2131100115;
            
            public const int text_button_tertiary = 2131100116;
            
            public const int text_button_tertiary_light = 2131100117;
            
            public const int tint_bottom_tab = 2131100118;
            
            public const int tint_button_call = 2131100119;
            
            public const int tint_button_primary = 2131100120;
            
            public const int tint_button_secondary = 2131100121;
            
            public const int tint_button_tertiary = 2131100122;
            
            public const int tint_button_tertiary_light = 2131100123;
            
            public const int tint_checkbox_primary = 2131100124;
            
            public const int tooltip_background_dark = 2131100125;
            
            public const int tooltip_background_light = 2131100126;
            
            public const int ValidatedTextFieldDefaultFontColor = 2131099814;
            
            public const int ValidatedTextFieldDefaultUnderscoreColor = 2131099815;
            
            public const int ValidatedTextFieldErrorColor = 2131099816;
            
            public const int ValidatedTextFieldFontColor = 2131100127;
            
            public const int ValidatedTextFieldUnderscoreColor = 2131100128;
            
            public const int white = 2131100129;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
    }
}
#pragma warning restore 1591
