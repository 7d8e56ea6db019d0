namespace Galrevio.Wunderlist.Common.Localization {
    public partial class Translations {

        public static string settings_general_start_of_week {
            get {
                return ResourceManager.GetString("settings_general_start_of_week", resourceCulture);
            }
        }

        public static string settings_general_start_of_week_monday {
            get {
                return ResourceManager.GetString("settings_general_start_of_week_monday", resourceCulture);
            }
        }

        public static string settings_general_start_of_week_saturday {
            get {
                return ResourceManager.GetString("settings_general_start_of_week_saturday", resourceCulture);
            }
        }

        public static string settings_general_start_of_week_sunday {
            get {
                return ResourceManager.GetString("settings_general_start_of_week_sunday", resourceCulture);
            }
        }

        public static string settings_general_sync {
            get {
                return ResourceManager.GetString("settings_general_sync", resourceCulture);
            }
        }

        public static string settings_general_tasks_bottom {
            get {
                return ResourceManager.GetString("settings_general_tasks_bottom", resourceCulture);
            }
        }

        public static string settings_general_tasks_bottom_mobile {
            get {
                return ResourceManager.GetString("settings_general_tasks_bottom_mobile", resourceCulture);
            }
        }

        public static string settings_general_tasks_top {
            get {
                return ResourceManager.GetString("settings_general_tasks_top", resourceCulture);
            }
        }

        public static string settings_general_tasks_top_mobile {
            get {
                return ResourceManager.GetString("settings_general_tasks_top_mobile", resourceCulture);
            }
        }

        public static string settings_general_time_format {
            get {
                return ResourceManager.GetString("settings_general_time_format", resourceCulture);
            }
        }

        public static string settings_go_to_support_forum {
            get {
                return ResourceManager.GetString("settings_go_to_support_forum", resourceCulture);
            }
        }

        public static string settings_heading_about {
            get {
                return ResourceManager.GetString("settings_heading_about", resourceCulture);
            }
        }

        public static string settings_heading_account {
            get {
                return ResourceManager.GetString("settings_heading_account", resourceCulture);
            }
        }

        public static string settings_heading_account_details {
            get {
                return ResourceManager.GetString("settings_heading_account_details", resourceCulture);
            }
        }

        public static string settings_heading_extras {
            get {
                return ResourceManager.GetString("settings_heading_extras", resourceCulture);
            }
        }

        public static string settings_heading_files {
            get {
                return ResourceManager.GetString("settings_heading_files", resourceCulture);
            }
        }

        public static string settings_heading_general {
            get {
                return ResourceManager.GetString("settings_heading_general", resourceCulture);
            }
        }

        public static string settings_heading_legal {
            get {
                return ResourceManager.GetString("settings_heading_legal", resourceCulture);
            }
        }

        public static string settings_heading_license {
            get {
                return ResourceManager.GetString("settings_heading_license", resourceCulture);
            }
        }

        public static string settings_heading_licenses {
            get {
                return ResourceManager.GetString("settings_heading_licenses", resourceCulture);
            }
        }

        public static string settings_heading_notification {
            get {
                return ResourceManager.GetString("settings_heading_notification", resourceCulture);
            }
        }

        public static string settings_heading_settings {
            get {
                return ResourceManager.GetString("settings_heading_settings", resourceCulture);
            }
        }

        public static string settings_heading_shortcuts {
            get {
                return ResourceManager.GetString("settings_heading_shortcuts", resourceCulture);
            }
        }

        public static string settings_heading_sidebar {
            get {
                return ResourceManager.GetString("settings_heading_sidebar", resourceCulture);
            }
        }

        public static string settings_heading_social {
            get {
                return ResourceManager.GetString("settings_heading_social", resourceCulture);
            }
        }

        public static string settings_heading_sounds {
            get {
                return ResourceManager.GetString("settings_heading_sounds", resourceCulture);
            }
        }

        public static string settings_heading_support {
            get {
                return ResourceManager.GetString("settings_heading_support", resourceCulture);
            }
        }

        public static string settings_heading_sync {
            get {
                return ResourceManager.GetString("settings_heading_sync", resourceCulture);
            }
        }

        public static string settings_heading_team {
            get {
                return ResourceManager.GetString("settings_heading_team", resourceCulture);
            }
        }

        public static string settings_import_anydo {
            get {
                return ResourceManager.GetString("settings_import_anydo", resourceCulture);
            }
        }

        public static string settings_import_astrid {
            get {
                return ResourceManager.GetString("settings_import_astrid", resourceCulture);
            }
        }

        public static string settings_imprint {
            get {
                return ResourceManager.GetString("settings_imprint", resourceCulture);
            }
        }

        public static string settings_just_synced {
            get {
                return ResourceManager.GetString("settings_just_synced", resourceCulture);
            }
        }

        public static string settings_label_become_a_pro {
            get {
                return ResourceManager.GetString("settings_label_become_a_pro", resourceCulture);
            }
        }

        public static string settings_label_become_a_wunderlist_pro {
            get {
                return ResourceManager.GetString("settings_label_become_a_wunderlist_pro", resourceCulture);
            }
        }

        public static string settings_label_become_X {
            get {
                return ResourceManager.GetString("settings_label_become_X", resourceCulture);
            }
        }

        public static string settings_label_cache_is_empty {
            get {
                return ResourceManager.GetString("settings_label_cache_is_empty", resourceCulture);
            }
        }

        public static string settings_label_clean_file_cache {
            get {
                return ResourceManager.GetString("settings_label_clean_file_cache", resourceCulture);
            }
        }

        public static string settings_label_clean_file_cache_confirm {
            get {
                return ResourceManager.GetString("settings_label_clean_file_cache_confirm", resourceCulture);
            }
        }

        public static string settings_label_current_cache_size_X {
            get {
                return ResourceManager.GetString("settings_label_current_cache_size_X", resourceCulture);
            }
        }

        public static string settings_label_expires_in_X {
            get {
                return ResourceManager.GetString("settings_label_expires_in_X", resourceCulture);
            }
        }

        public static string settings_label_invoices {
            get {
                return ResourceManager.GetString("settings_label_invoices", resourceCulture);
            }
        }

        public static string settings_label_local_file_cache {
            get {
                return ResourceManager.GetString("settings_label_local_file_cache", resourceCulture);
            }
        }

        public static string settings_label_pro_account {
            get {
                return ResourceManager.GetString("settings_label_pro_account", resourceCulture);
            }
        }

        public static string settings_label_purchased_from_X {
            get {
                return ResourceManager.GetString("settings_label_purchased_from_X", resourceCulture);
            }
        }

        public static string settings_label_purchased_from_X_by_X {
            get {
                return ResourceManager.GetString("settings_label_purchased_from_X_by_X", resourceCulture);
            }
        }

        public static string settings_label_restore_purchases_disabled {
            get {
                return ResourceManager.GetString("settings_label_restore_purchases_disabled", resourceCulture);
            }
        }

        public static string settings_label_restoring_purchases {
            get {
                return ResourceManager.GetString("settings_label_restoring_purchases", resourceCulture);
            }
        }

        public static string settings_label_restoring_purchases_error {
            get {
                return ResourceManager.GetString("settings_label_restoring_purchases_error", resourceCulture);
            }
        }

        public static string settings_label_restoring_purchases_hint {
            get {
                return ResourceManager.GetString("settings_label_restoring_purchases_hint", resourceCulture);
            }
        }

        public static string settings_label_restoring_purchases_success {
            get {
                return ResourceManager.GetString("settings_label_restoring_purchases_success", resourceCulture);
            }
        }

        public static string settings_label_wunderlist_pro {
            get {
                return ResourceManager.GetString("settings_label_wunderlist_pro", resourceCulture);
            }
        }

        public static string settings_last_synced_X {
            get {
                return ResourceManager.GetString("settings_last_synced_X", resourceCulture);
            }
        }

        public static string settings_logout {
            get {
                return ResourceManager.GetString("settings_logout", resourceCulture);
            }
        }

        public static string settings_manage_subscription_button {
            get {
                return ResourceManager.GetString("settings_manage_subscription_button", resourceCulture);
            }
        }

        public static string settings_manage_subscription_error {
            get {
                return ResourceManager.GetString("settings_manage_subscription_error", resourceCulture);
            }
        }

        public static string settings_need_account_to_become_pro {
            get {
                return ResourceManager.GetString("settings_need_account_to_become_pro", resourceCulture);
            }
        }

        public static string settings_need_account_to_sync {
            get {
                return ResourceManager.GetString("settings_need_account_to_sync", resourceCulture);
            }
        }

        public static string settings_never_synced {
            get {
                return ResourceManager.GetString("settings_never_synced", resourceCulture);
            }
        }

        public static string settings_notifications_desktop_enabled {
            get {
                return ResourceManager.GetString("settings_notifications_desktop_enabled", resourceCulture);
            }
        }

        public static string settings_notifications_email_enabled {
            get {
                return ResourceManager.GetString("settings_notifications_email_enabled", resourceCulture);
            }
        }

        public static string settings_notifications_email_enabled_mobile {
            get {
                return ResourceManager.GetString("settings_notifications_email_enabled_mobile", resourceCulture);
            }
        }

        public static string settings_notifications_inapp_enabled {
            get {
                return ResourceManager.GetString("settings_notifications_inapp_enabled", resourceCulture);
            }
        }

        public static string settings_notifications_inapp_enabled_mobile {
            get {
                return ResourceManager.GetString("settings_notifications_inapp_enabled_mobile", resourceCulture);
            }
        }

        public static string settings_notifications_local_enabled {
            get {
                return ResourceManager.GetString("settings_notifications_local_enabled", resourceCulture);
            }
        }

        public static string settings_notifications_notify_me_of_important_events_mobile {
            get {
                return ResourceManager.GetString("settings_notifications_notify_me_of_important_events_mobile", resourceCulture);
            }
        }

        public static string settings_notifications_notify_me_on {
            get {
                return ResourceManager.GetString("settings_notifications_notify_me_on", resourceCulture);
            }
        }

        public static string settings_notifications_notify_me_on_text {
            get {
                return ResourceManager.GetString("settings_notifications_notify_me_on_text", resourceCulture);
            }
        }

        public static string settings_notifications_push_enabled {
            get {
                return ResourceManager.GetString("settings_notifications_push_enabled", resourceCulture);
            }
        }

        public static string settings_notifications_push_enabled_mobile {
            get {
                return ResourceManager.GetString("settings_notifications_push_enabled_mobile", resourceCulture);
            }
        }

        public static string settings_payment_info_expires_X {
            get {
                return ResourceManager.GetString("settings_payment_info_expires_X", resourceCulture);
            }
        }

        public static string settings_payment_info_expires_X_absolute {
            get {
                return ResourceManager.GetString("settings_payment_info_expires_X_absolute", resourceCulture);
            }
        }

        public static string settings_payment_info_expires_X_relative {
            get {
                return ResourceManager.GetString("settings_payment_info_expires_X_relative", resourceCulture);
            }
        }

        public static string settings_payment_info_platform_adyen {
            get {
                return ResourceManager.GetString("settings_payment_info_platform_adyen", resourceCulture);
            }
        }

        public static string settings_payment_info_platform_android {
            get {
                return ResourceManager.GetString("settings_payment_info_platform_android", resourceCulture);
            }
        }

        public static string settings_payment_info_platform_ios {
            get {
                return ResourceManager.GetString("settings_payment_info_platform_ios", resourceCulture);
            }
        }

        public static string settings_payment_info_platform_mac {
            get {
                return ResourceManager.GetString("settings_payment_info_platform_mac", resourceCulture);
            }
        }

        public static string settings_picture_requires_account {
            get {
                return ResourceManager.GetString("settings_picture_requires_account", resourceCulture);
            }
        }

        public static string settings_privacy_policy {
            get {
                return ResourceManager.GetString("settings_privacy_policy", resourceCulture);
            }
        }

        public static string settings_promotion_code_invalid {
            get {
                return ResourceManager.GetString("settings_promotion_code_invalid", resourceCulture);
            }
        }

        public static string settings_reset_tutorials {
            get {
                return ResourceManager.GetString("settings_reset_tutorials", resourceCulture);
            }
        }

        public static string settings_reset_tutorials_question {
            get {
                return ResourceManager.GetString("settings_reset_tutorials_question", resourceCulture);
            }
        }

        public static string settings_restore_purchases_button {
            get {
                return ResourceManager.GetString("settings_restore_purchases_button", resourceCulture);
            }
        }

        public static string settings_shortcuts_arrow_keys {
            get {
                return ResourceManager.GetString("settings_shortcuts_arrow_keys", resourceCulture);
            }
        }

        public static string settings_shortcuts_collapsed_view {
            get {
                return ResourceManager.GetString("settings_shortcuts_collapsed_view", resourceCulture);
            }
        }

        public static string settings_shortcuts_delete_item {
            get {
                return ResourceManager.GetString("settings_shortcuts_delete_item", resourceCulture);
            }
        }

        public static string settings_shortcuts_hide {
            get {
                return ResourceManager.GetString("settings_shortcuts_hide", resourceCulture);
            }
        }

        public static string settings_shortcuts_manual_sync {
            get {
                return ResourceManager.GetString("settings_shortcuts_manual_sync", resourceCulture);
            }
        }

        public static string settings_shortcuts_mark_done {
            get {
                return ResourceManager.GetString("settings_shortcuts_mark_done", resourceCulture);
            }
        }

        public static string settings_shortcuts_mark_starred {
            get {
                return ResourceManager.GetString("settings_shortcuts_mark_starred", resourceCulture);
            }
        }

        public static string settings_shortcuts_minified_view {
            get {
                return ResourceManager.GetString("settings_shortcuts_minified_view", resourceCulture);
            }
        }

        public static string settings_shortcuts_new_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_new_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_new_task {
            get {
                return ResourceManager.GetString("settings_shortcuts_new_task", resourceCulture);
            }
        }

        public static string settings_shortcuts_normal_view {
            get {
                return ResourceManager.GetString("settings_shortcuts_normal_view", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_all_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_all_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_assigned_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_assigned_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_conversations_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_conversations_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_done_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_done_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_inbox {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_inbox", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_preferences {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_preferences", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_search {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_search", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_starred_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_starred_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_today_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_today_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_open_week_smart_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_open_week_smart_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_reset {
            get {
                return ResourceManager.GetString("settings_shortcuts_reset", resourceCulture);
            }
        }

        public static string settings_shortcuts_select_all_tasks {
            get {
                return ResourceManager.GetString("settings_shortcuts_select_all_tasks", resourceCulture);
            }
        }

        public static string settings_shortcuts_show_more {
            get {
                return ResourceManager.GetString("settings_shortcuts_show_more", resourceCulture);
            }
        }

        public static string settings_shortcuts_show_notifications {
            get {
                return ResourceManager.GetString("settings_shortcuts_show_notifications", resourceCulture);
            }
        }

        public static string settings_shortcuts_show_quickadd_description {
            get {
                return ResourceManager.GetString("settings_shortcuts_show_quickadd_description", resourceCulture);
            }
        }

        public static string settings_shortcuts_show_quickadd_global {
            get {
                return ResourceManager.GetString("settings_shortcuts_show_quickadd_global", resourceCulture);
            }
        }

        public static string settings_shortcuts_step_through_list {
            get {
                return ResourceManager.GetString("settings_shortcuts_step_through_list", resourceCulture);
            }
        }

        public static string settings_shortcuts_step_through_task {
            get {
                return ResourceManager.GetString("settings_shortcuts_step_through_task", resourceCulture);
            }
        }

        public static string settings_show_completed_tasks_mobile {
            get {
                return ResourceManager.GetString("settings_show_completed_tasks_mobile", resourceCulture);
            }
        }

        public static string settings_show_whats_new {
            get {
                return ResourceManager.GetString("settings_show_whats_new", resourceCulture);
            }
        }

        public static string settings_sidebar_smart_lists_auto {
            get {
                return ResourceManager.GetString("settings_sidebar_smart_lists_auto", resourceCulture);
            }
        }

        public static string settings_sidebar_smart_lists_hidden {
            get {
                return ResourceManager.GetString("settings_sidebar_smart_lists_hidden", resourceCulture);
            }
        }

        public static string settings_sidebar_smart_lists_title {
            get {
                return ResourceManager.GetString("settings_sidebar_smart_lists_title", resourceCulture);
            }
        }

        public static string settings_sidebar_smart_lists_visible {
            get {
                return ResourceManager.GetString("settings_sidebar_smart_lists_visible", resourceCulture);
            }
        }

        public static string settings_snooze_reminder_mobile {
            get {
                return ResourceManager.GetString("settings_snooze_reminder_mobile", resourceCulture);
            }
        }

        public static string settings_subscription_info_button {
            get {
                return ResourceManager.GetString("settings_subscription_info_button", resourceCulture);
            }
        }

        public static string settings_support_export_error_cannot_email {
            get {
                return ResourceManager.GetString("settings_support_export_error_cannot_email", resourceCulture);
            }
        }

        public static string settings_support_export_error_cannot_load_data_X {
            get {
                return ResourceManager.GetString("settings_support_export_error_cannot_load_data_X", resourceCulture);
            }
        }

        public static string settings_support_export_error_file_not_found {
            get {
                return ResourceManager.GetString("settings_support_export_error_file_not_found", resourceCulture);
            }
        }

        public static string settings_support_export_mail_subject {
            get {
                return ResourceManager.GetString("settings_support_export_mail_subject", resourceCulture);
            }
        }

        public static string settings_support_export_wl1_data {
            get {
                return ResourceManager.GetString("settings_support_export_wl1_data", resourceCulture);
            }
        }

        public static string settings_support_forum {
            get {
                return ResourceManager.GetString("settings_support_forum", resourceCulture);
            }
        }

        public static string settings_support_request_feature {
            get {
                return ResourceManager.GetString("settings_support_request_feature", resourceCulture);
            }
        }

        public static string settings_support_translate {
            get {
                return ResourceManager.GetString("settings_support_translate", resourceCulture);
            }
        }

        public static string settings_support_write_review {
            get {
                return ResourceManager.GetString("settings_support_write_review", resourceCulture);
            }
        }

        public static string settings_sync_full {
            get {
                return ResourceManager.GetString("settings_sync_full", resourceCulture);
            }
        }

        public static string settings_telekom_promotion {
            get {
                return ResourceManager.GetString("settings_telekom_promotion", resourceCulture);
            }
        }

        public static string settings_telekom_promotion_voucher {
            get {
                return ResourceManager.GetString("settings_telekom_promotion_voucher", resourceCulture);
            }
        }

        public static string settings_terms_of_use {
            get {
                return ResourceManager.GetString("settings_terms_of_use", resourceCulture);
            }
        }

        public static string settings_third_party_libraries {
            get {
                return ResourceManager.GetString("settings_third_party_libraries", resourceCulture);
            }
        }

        public static string settings_translator_thanks {
            get {
                return ResourceManager.GetString("settings_translator_thanks", resourceCulture);
            }
        }

        public static string settings_translators {
            get {
                return ResourceManager.GetString("settings_translators", resourceCulture);
            }
        }

        public static string settings_upgrade_to_pro_label {
            get {
                return ResourceManager.GetString("settings_upgrade_to_pro_label", resourceCulture);
            }
        }

        public static string settings_version {
            get {
                return ResourceManager.GetString("settings_version", resourceCulture);
            }
        }

        public static string settings_website_6galrevio {
            get {
                return ResourceManager.GetString("settings_website_6galrevio", resourceCulture);
            }
        }

        public static string settings_website_facebook {
            get {
                return ResourceManager.GetString("settings_website_facebook", resourceCulture);
            }
        }

        public static string settings_website_twitter {
            get {
                return ResourceManager.GetString("settings_website_twitter", resourceCulture);
            }
        }

        public static string settings_website_wunderlist {
            get {
                return ResourceManager.GetString("settings_website_wunderlist", resourceCulture);
            }
        }

        public static string settings_widget_sync_text_android {
            get {
                return ResourceManager.GetString("settings_widget_sync_text_android", resourceCulture);
            }
        }

        public static string share_list_email_signature {
            get {
                return ResourceManager.GetString("share_list_email_signature", resourceCulture);
            }
        }

        public static string sharing_access_address_book_question {
            get {
                return ResourceManager.GetString("sharing_access_address_book_question", resourceCulture);
            }
        }

        public static string sharing_cannot_invite_yourself {
            get {
                return ResourceManager.GetString("sharing_cannot_invite_yourself", resourceCulture);
            }
        }

        public static string sharing_click_to_invite {
            get {
                return ResourceManager.GetString("sharing_click_to_invite", resourceCulture);
            }
        }

        public static string sharing_click_to_invite_mobile {
            get {
                return ResourceManager.GetString("sharing_click_to_invite_mobile", resourceCulture);
            }
        }

        public static string sharing_connect_facebook_loading_contacts_text {
            get {
                return ResourceManager.GetString("sharing_connect_facebook_loading_contacts_text", resourceCulture);
            }
        }

        public static string sharing_connect_facebook_sharing {
            get {
                return ResourceManager.GetString("sharing_connect_facebook_sharing", resourceCulture);
            }
        }

        public static string sharing_could_not_find_share_for_Xuser_in_Xlist {
            get {
                return ResourceManager.GetString("sharing_could_not_find_share_for_Xuser_in_Xlist", resourceCulture);
            }
        }

        public static string sharing_delete_list_confirmation_X {
            get {
                return ResourceManager.GetString("sharing_delete_list_confirmation_X", resourceCulture);
            }
        }

        public static string sharing_email_not_valid_to_invite {
            get {
                return ResourceManager.GetString("sharing_email_not_valid_to_invite", resourceCulture);
            }
        }

        public static string sharing_email_not_valid_to_invite_mobile {
            get {
                return ResourceManager.GetString("sharing_email_not_valid_to_invite_mobile", resourceCulture);
            }
        }

        public static string sharing_enter_email {
            get {
                return ResourceManager.GetString("sharing_enter_email", resourceCulture);
            }
        }

        public static string sharing_facebook_apprequest_message_default {
            get {
                return ResourceManager.GetString("sharing_facebook_apprequest_message_default", resourceCulture);
            }
        }

        public static string sharing_facebook_apprequest_message_Xuser_Xlist {
            get {
                return ResourceManager.GetString("sharing_facebook_apprequest_message_Xuser_Xlist", resourceCulture);
            }
        }

        public static string sharing_facebook_apprequest_title {
            get {
                return ResourceManager.GetString("sharing_facebook_apprequest_title", resourceCulture);
            }
        }

        public static string sharing_invitation_sent {
            get {
                return ResourceManager.GetString("sharing_invitation_sent", resourceCulture);
            }
        }

        public static string sharing_invite {
            get {
                return ResourceManager.GetString("sharing_invite", resourceCulture);
            }
        }

        public static string sharing_invite_friends {
            get {
                return ResourceManager.GetString("sharing_invite_friends", resourceCulture);
            }
        }

        public static string sharing_invite_mobile {
            get {
                return ResourceManager.GetString("sharing_invite_mobile", resourceCulture);
            }
        }

        public static string sharing_inviting_requires_account {
            get {
                return ResourceManager.GetString("sharing_inviting_requires_account", resourceCulture);
            }
        }

        public static string sharing_inviting_requires_confirmation {
            get {
                return ResourceManager.GetString("sharing_inviting_requires_confirmation", resourceCulture);
            }
        }

        public static string sharing_leave_action {
            get {
                return ResourceManager.GetString("sharing_leave_action", resourceCulture);
            }
        }

        public static string sharing_leave_action_X {
            get {
                return ResourceManager.GetString("sharing_leave_action_X", resourceCulture);
            }
        }

        public static string sharing_leave_button {
            get {
                return ResourceManager.GetString("sharing_leave_button", resourceCulture);
            }
        }

        public static string sharing_list_members {
            get {
                return ResourceManager.GetString("sharing_list_members", resourceCulture);
            }
        }

        public static string sharing_list_members_short {
            get {
                return ResourceManager.GetString("sharing_list_members_short", resourceCulture);
            }
        }

        public static string sharing_list_owner {
            get {
                return ResourceManager.GetString("sharing_list_owner", resourceCulture);
            }
        }

        public static string sharing_list_pending_member {
            get {
                return ResourceManager.GetString("sharing_list_pending_member", resourceCulture);
            }
        }

        public static string sharing_list_was_not_synced_yet_X {
            get {
                return ResourceManager.GetString("sharing_list_was_not_synced_yet_X", resourceCulture);
            }
        }

        public static string sharing_no_access_message {
            get {
                return ResourceManager.GetString("sharing_no_access_message", resourceCulture);
            }
        }

        public static string sharing_no_access_message_ios5 {
            get {
                return ResourceManager.GetString("sharing_no_access_message_ios5", resourceCulture);
            }
        }

        public static string sharing_no_access_message_ios6 {
            get {
                return ResourceManager.GetString("sharing_no_access_message_ios6", resourceCulture);
            }
        }

        public static string sharing_no_access_message_mac {
            get {
                return ResourceManager.GetString("sharing_no_access_message_mac", resourceCulture);
            }
        }

        public static string sharing_no_access_to_contacts {
            get {
                return ResourceManager.GetString("sharing_no_access_to_contacts", resourceCulture);
            }
        }

        public static string sharing_no_people_search_results {
            get {
                return ResourceManager.GetString("sharing_no_people_search_results", resourceCulture);
            }
        }

        public static string sharing_only_creator_can_manage {
            get {
                return ResourceManager.GetString("sharing_only_creator_can_manage", resourceCulture);
            }
        }

        public static string sharing_remove_Xmember_from_Xlist_question {
            get {
                return ResourceManager.GetString("sharing_remove_Xmember_from_Xlist_question", resourceCulture);
            }
        }

        public static string sharing_select_an_email {
            get {
                return ResourceManager.GetString("sharing_select_an_email", resourceCulture);
            }
        }

        public static string sharing_sending_invitation {
            get {
                return ResourceManager.GetString("sharing_sending_invitation", resourceCulture);
            }
        }

        public static string sharing_shared_with_you_by {
            get {
                return ResourceManager.GetString("sharing_shared_with_you_by", resourceCulture);
            }
        }

        public static string sharing_tab_contacts {
            get {
                return ResourceManager.GetString("sharing_tab_contacts", resourceCulture);
            }
        }

        public static string sharing_tab_contacts_X {
            get {
                return ResourceManager.GetString("sharing_tab_contacts_X", resourceCulture);
            }
        }

        public static string sharing_tab_facebook {
            get {
                return ResourceManager.GetString("sharing_tab_facebook", resourceCulture);
            }
        }

        public static string sharing_tab_facebook_X {
            get {
                return ResourceManager.GetString("sharing_tab_facebook_X", resourceCulture);
            }
        }

        public static string sharing_tab_recents {
            get {
                return ResourceManager.GetString("sharing_tab_recents", resourceCulture);
            }
        }

        public static string sharing_tab_recents_X {
            get {
                return ResourceManager.GetString("sharing_tab_recents_X", resourceCulture);
            }
        }

        public static string sharing_while_accepting_share_X {
            get {
                return ResourceManager.GetString("sharing_while_accepting_share_X", resourceCulture);
            }
        }

        public static string sharing_while_inviting_Xuser_Xmessage {
            get {
                return ResourceManager.GetString("sharing_while_inviting_Xuser_Xmessage", resourceCulture);
            }
        }

        public static string sharing_while_removing_Xuser_Xmessage {
            get {
                return ResourceManager.GetString("sharing_while_removing_Xuser_Xmessage", resourceCulture);
            }
        }

        public static string Show_Activity_Center {
            get {
                return ResourceManager.GetString("Show Activity Center", resourceCulture);
            }
        }

        public static string Show_All {
            get {
                return ResourceManager.GetString("Show All", resourceCulture);
            }
        }

        public static string Show_Spelling_and_Grammar {
            get {
                return ResourceManager.GetString("Show Spelling and Grammar", resourceCulture);
            }
        }

        public static string Show_Substitutions {
            get {
                return ResourceManager.GetString("Show Substitutions", resourceCulture);
            }
        }

        public static string Smart_Copy_Paste {
            get {
                return ResourceManager.GetString("Smart Copy/Paste", resourceCulture);
            }
        }

        public static string Smart_Dashes {
            get {
                return ResourceManager.GetString("Smart Dashes", resourceCulture);
            }
        }

        public static string Smart_Links {
            get {
                return ResourceManager.GetString("Smart Links", resourceCulture);
            }
        }

        public static string smart_list_all {
            get {
                return ResourceManager.GetString("smart_list_all", resourceCulture);
            }
        }

        public static string smart_list_assigned_to_me {
            get {
                return ResourceManager.GetString("smart_list_assigned_to_me", resourceCulture);
            }
        }

        public static string smart_list_completed {
            get {
                return ResourceManager.GetString("smart_list_completed", resourceCulture);
            }
        }

        public static string smart_list_conversations {
            get {
                return ResourceManager.GetString("smart_list_conversations", resourceCulture);
            }
        }

        public static string smart_list_inbox {
            get {
                return ResourceManager.GetString("smart_list_inbox", resourceCulture);
            }
        }

        public static string smart_list_starred {
            get {
                return ResourceManager.GetString("smart_list_starred", resourceCulture);
            }
        }

        public static string smart_list_today {
            get {
                return ResourceManager.GetString("smart_list_today", resourceCulture);
            }
        }

        public static string smart_list_week {
            get {
                return ResourceManager.GetString("smart_list_week", resourceCulture);
            }
        }

        public static string Smart_Quotes {
            get {
                return ResourceManager.GetString("Smart Quotes", resourceCulture);
            }
        }

        public static string social_sharing_button_facebook {
            get {
                return ResourceManager.GetString("social_sharing_button_facebook", resourceCulture);
            }
        }

        public static string social_sharing_button_follow_us {
            get {
                return ResourceManager.GetString("social_sharing_button_follow_us", resourceCulture);
            }
        }

        public static string social_sharing_button_later {
            get {
                return ResourceManager.GetString("social_sharing_button_later", resourceCulture);
            }
        }

        public static string social_sharing_button_like_us {
            get {
                return ResourceManager.GetString("social_sharing_button_like_us", resourceCulture);
            }
        }

        public static string social_sharing_button_no_thanks {
            get {
                return ResourceManager.GetString("social_sharing_button_no_thanks", resourceCulture);
            }
        }
    }
}
