namespace Galrevio.Wunderlist.Common.Localization {
    public partial class Translations {
        
        public static string label_disconnecting_hint {
            get {
                return ResourceManager.GetString("label_disconnecting_hint", resourceCulture);
            }
        }
        
        public static string label_drag_click_to_upload {
            get {
                return ResourceManager.GetString("label_drag_click_to_upload", resourceCulture);
            }
        }
        
        public static string label_due_date {
            get {
                return ResourceManager.GetString("label_due_date", resourceCulture);
            }
        }
        
        public static string label_due_on {
            get {
                return ResourceManager.GetString("label_due_on", resourceCulture);
            }
        }
        
        public static string label_due_X {
            get {
                return ResourceManager.GetString("label_due_X", resourceCulture);
            }
        }
        
        public static string label_email {
            get {
                return ResourceManager.GetString("label_email", resourceCulture);
            }
        }
        
        public static string label_every {
            get {
                return ResourceManager.GetString("label_every", resourceCulture);
            }
        }
        
        public static string label_file_waiting {
            get {
                return ResourceManager.GetString("label_file_waiting", resourceCulture);
            }
        }
        
        public static string label_free_download_for_platforms {
            get {
                return ResourceManager.GetString("label_free_download_for_platforms", resourceCulture);
            }
        }
        
        public static string label_full_sync {
            get {
                return ResourceManager.GetString("label_full_sync", resourceCulture);
            }
        }
        
        public static string label_import_no_tasks_imported {
            get {
                return ResourceManager.GetString("label_import_no_tasks_imported", resourceCulture);
            }
        }
        
        public static string label_import_X_tasks_imported {
            get {
                return ResourceManager.GetString("label_import_X_tasks_imported", resourceCulture);
            }
        }
        
        public static string label_importing_anydo {
            get {
                return ResourceManager.GetString("label_importing_anydo", resourceCulture);
            }
        }
        
        public static string label_importing_astrid {
            get {
                return ResourceManager.GetString("label_importing_astrid", resourceCulture);
            }
        }
        
        public static string label_install_browser_extension {
            get {
                return ResourceManager.GetString("label_install_browser_extension", resourceCulture);
            }
        }
        
        public static string label_install_chrome_browser_extension {
            get {
                return ResourceManager.GetString("label_install_chrome_browser_extension", resourceCulture);
            }
        }
        
        public static string label_know_upcoming_features {
            get {
                return ResourceManager.GetString("label_know_upcoming_features", resourceCulture);
            }
        }
        
        public static string label_learn_more {
            get {
                return ResourceManager.GetString("label_learn_more", resourceCulture);
            }
        }
        
        public static string label_learn_more_about_wunderlist {
            get {
                return ResourceManager.GetString("label_learn_more_about_wunderlist", resourceCulture);
            }
        }
        
        public static string label_loading {
            get {
                return ResourceManager.GetString("label_loading", resourceCulture);
            }
        }
        
        public static string label_location_access_denied {
            get {
                return ResourceManager.GetString("label_location_access_denied", resourceCulture);
            }
        }
        
        public static string label_logging_out {
            get {
                return ResourceManager.GetString("label_logging_out", resourceCulture);
            }
        }
        
        public static string label_logging_out_hint {
            get {
                return ResourceManager.GetString("label_logging_out_hint", resourceCulture);
            }
        }
        
        public static string label_minisite_contact_sender_for_info {
            get {
                return ResourceManager.GetString("label_minisite_contact_sender_for_info", resourceCulture);
            }
        }
        
        public static string label_minisite_description_line_1 {
            get {
                return ResourceManager.GetString("label_minisite_description_line_1", resourceCulture);
            }
        }
        
        public static string label_minisite_description_line_2 {
            get {
                return ResourceManager.GetString("label_minisite_description_line_2", resourceCulture);
            }
        }
        
        public static string label_minisite_empty_list_X {
            get {
                return ResourceManager.GetString("label_minisite_empty_list_X", resourceCulture);
            }
        }
        
        public static string label_minisite_share_deleted_or_no_access {
            get {
                return ResourceManager.GetString("label_minisite_share_deleted_or_no_access", resourceCulture);
            }
        }
        
        public static string label_minisite_unconfirmed_description_line_1 {
            get {
                return ResourceManager.GetString("label_minisite_unconfirmed_description_line_1", resourceCulture);
            }
        }
        
        public static string label_minisite_unconfirmed_description_line_2 {
            get {
                return ResourceManager.GetString("label_minisite_unconfirmed_description_line_2", resourceCulture);
            }
        }
        
        public static string label_minisite_X_invited_you_to_the_list_X {
            get {
                return ResourceManager.GetString("label_minisite_X_invited_you_to_the_list_X", resourceCulture);
            }
        }
        
        public static string label_name {
            get {
                return ResourceManager.GetString("label_name", resourceCulture);
            }
        }
        
        public static string label_new_list {
            get {
                return ResourceManager.GetString("label_new_list", resourceCulture);
            }
        }
        
        public static string label_newsletter {
            get {
                return ResourceManager.GetString("label_newsletter", resourceCulture);
            }
        }
        
        public static string label_newsletter_signup {
            get {
                return ResourceManager.GetString("label_newsletter_signup", resourceCulture);
            }
        }
        
        public static string label_no_one {
            get {
                return ResourceManager.GetString("label_no_one", resourceCulture);
            }
        }
        
        public static string label_no_sd_card_detected {
            get {
                return ResourceManager.GetString("label_no_sd_card_detected", resourceCulture);
            }
        }
        
        public static string label_none {
            get {
                return ResourceManager.GetString("label_none", resourceCulture);
            }
        }
        
        public static string label_note_can_only_assign_to_members {
            get {
                return ResourceManager.GetString("label_note_can_only_assign_to_members", resourceCulture);
            }
        }
        
        public static string label_notification {
            get {
                return ResourceManager.GetString("label_notification", resourceCulture);
            }
        }
        
        public static string label_notification_plural {
            get {
                return ResourceManager.GetString("label_notification_plural", resourceCulture);
            }
        }
        
        public static string label_notification_system {
            get {
                return ResourceManager.GetString("label_notification_system", resourceCulture);
            }
        }
        
        public static string label_oops {
            get {
                return ResourceManager.GetString("label_oops", resourceCulture);
            }
        }
        
        public static string label_open_file {
            get {
                return ResourceManager.GetString("label_open_file", resourceCulture);
            }
        }
        
        public static string label_or {
            get {
                return ResourceManager.GetString("label_or", resourceCulture);
            }
        }
        
        public static string label_password {
            get {
                return ResourceManager.GetString("label_password", resourceCulture);
            }
        }
        
        public static string label_path {
            get {
                return ResourceManager.GetString("label_path", resourceCulture);
            }
        }
        
        public static string label_people_who_use_wunderlist {
            get {
                return ResourceManager.GetString("label_people_who_use_wunderlist", resourceCulture);
            }
        }
        
        public static string label_preview_task {
            get {
                return ResourceManager.GetString("label_preview_task", resourceCulture);
            }
        }
        
        public static string label_print_orientation {
            get {
                return ResourceManager.GetString("label_print_orientation", resourceCulture);
            }
        }
        
        public static string label_printer {
            get {
                return ResourceManager.GetString("label_printer", resourceCulture);
            }
        }
        
        public static string label_printing_X {
            get {
                return ResourceManager.GetString("label_printing_X", resourceCulture);
            }
        }
        
        public static string label_pull_down_to_sync {
            get {
                return ResourceManager.GetString("label_pull_down_to_sync", resourceCulture);
            }
        }
        
        public static string label_quick_look_file_X {
            get {
                return ResourceManager.GetString("label_quick_look_file_X", resourceCulture);
            }
        }
        
        public static string label_relative_date_today {
            get {
                return ResourceManager.GetString("label_relative_date_today", resourceCulture);
            }
        }
        
        public static string label_relative_date_today_mid_sentence {
            get {
                return ResourceManager.GetString("label_relative_date_today_mid_sentence", resourceCulture);
            }
        }
        
        public static string label_relative_date_today_with_date {
            get {
                return ResourceManager.GetString("label_relative_date_today_with_date", resourceCulture);
            }
        }
        
        public static string label_relative_date_tomorrow {
            get {
                return ResourceManager.GetString("label_relative_date_tomorrow", resourceCulture);
            }
        }
        
        public static string label_relative_date_tomorrow_mid_sentence {
            get {
                return ResourceManager.GetString("label_relative_date_tomorrow_mid_sentence", resourceCulture);
            }
        }
        
        public static string label_relative_date_tomorrow_with_date {
            get {
                return ResourceManager.GetString("label_relative_date_tomorrow_with_date", resourceCulture);
            }
        }
        
        public static string label_relative_date_yesterday {
            get {
                return ResourceManager.GetString("label_relative_date_yesterday", resourceCulture);
            }
        }
        
        public static string label_relative_date_yesterday_mid_sentence {
            get {
                return ResourceManager.GetString("label_relative_date_yesterday_mid_sentence", resourceCulture);
            }
        }
        
        public static string label_relative_date_yesterday_with_date {
            get {
                return ResourceManager.GetString("label_relative_date_yesterday_with_date", resourceCulture);
            }
        }
        
        public static string label_relative_time_ago {
            get {
                return ResourceManager.GetString("label_relative_time_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_day_ago {
            get {
                return ResourceManager.GetString("label_relative_time_day_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_day_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_day_ago_plural", resourceCulture);
            }
        }
        
        public static string label_relative_time_hour_ago {
            get {
                return ResourceManager.GetString("label_relative_time_hour_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_hour_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_hour_ago_plural", resourceCulture);
            }
        }
        
        public static string label_relative_time_less_than_a_minute_ago {
            get {
                return ResourceManager.GetString("label_relative_time_less_than_a_minute_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_minute_ago {
            get {
                return ResourceManager.GetString("label_relative_time_minute_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_minute_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_minute_ago_plural", resourceCulture);
            }
        }
        
        public static string label_relative_time_month_ago {
            get {
                return ResourceManager.GetString("label_relative_time_month_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_month_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_month_ago_plural", resourceCulture);
            }
        }
        
        public static string label_relative_time_week_ago {
            get {
                return ResourceManager.GetString("label_relative_time_week_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_week_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_week_ago_plural", resourceCulture);
            }
        }
        
        public static string label_relative_time_year_ago {
            get {
                return ResourceManager.GetString("label_relative_time_year_ago", resourceCulture);
            }
        }
        
        public static string label_relative_time_year_ago_plural {
            get {
                return ResourceManager.GetString("label_relative_time_year_ago_plural", resourceCulture);
            }
        }
        
        public static string label_release_to_sync {
            get {
                return ResourceManager.GetString("label_release_to_sync", resourceCulture);
            }
        }
        
        public static string label_release_to_upload {
            get {
                return ResourceManager.GetString("label_release_to_upload", resourceCulture);
            }
        }
        
        public static string label_remind_me_at_X {
            get {
                return ResourceManager.GetString("label_remind_me_at_X", resourceCulture);
            }
        }
        
        public static string label_reminder {
            get {
                return ResourceManager.GetString("label_reminder", resourceCulture);
            }
        }
        
        public static string label_reminder_message_X {
            get {
                return ResourceManager.GetString("label_reminder_message_X", resourceCulture);
            }
        }
        
        public static string label_reminder_notification_title {
            get {
                return ResourceManager.GetString("label_reminder_notification_title", resourceCulture);
            }
        }
        
        public static string label_repeat {
            get {
                return ResourceManager.GetString("label_repeat", resourceCulture);
            }
        }
        
        public static string label_repeat_custom {
            get {
                return ResourceManager.GetString("label_repeat_custom", resourceCulture);
            }
        }
        
        public static string label_repeat_day {
            get {
                return ResourceManager.GetString("label_repeat_day", resourceCulture);
            }
        }
        
        public static string label_repeat_day_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_day_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_every_day {
            get {
                return ResourceManager.GetString("label_repeat_every_day", resourceCulture);
            }
        }
        
        public static string label_repeat_every_day_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_every_day_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_every_month {
            get {
                return ResourceManager.GetString("label_repeat_every_month", resourceCulture);
            }
        }
        
        public static string label_repeat_every_month_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_every_month_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_every_week {
            get {
                return ResourceManager.GetString("label_repeat_every_week", resourceCulture);
            }
        }
        
        public static string label_repeat_every_week_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_every_week_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_every_year {
            get {
                return ResourceManager.GetString("label_repeat_every_year", resourceCulture);
            }
        }
        
        public static string label_repeat_every_year_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_every_year_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_month {
            get {
                return ResourceManager.GetString("label_repeat_month", resourceCulture);
            }
        }
        
        public static string label_repeat_month_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_month_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_never {
            get {
                return ResourceManager.GetString("label_repeat_never", resourceCulture);
            }
        }
        
        public static string label_repeat_week {
            get {
                return ResourceManager.GetString("label_repeat_week", resourceCulture);
            }
        }
        
        public static string label_repeat_week_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_week_X_plural", resourceCulture);
            }
        }
        
        public static string label_repeat_year {
            get {
                return ResourceManager.GetString("label_repeat_year", resourceCulture);
            }
        }
        
        public static string label_repeat_year_X_plural {
            get {
                return ResourceManager.GetString("label_repeat_year_X_plural", resourceCulture);
            }
        }
        
        public static string label_reset_password {
            get {
                return ResourceManager.GetString("label_reset_password", resourceCulture);
            }
        }
        
        public static string label_rights_reserved {
            get {
                return ResourceManager.GetString("label_rights_reserved", resourceCulture);
            }
        }
        
        public static string label_save_to {
            get {
                return ResourceManager.GetString("label_save_to", resourceCulture);
            }
        }
        
        public static string label_save_to_downloads {
            get {
                return ResourceManager.GetString("label_save_to_downloads", resourceCulture);
            }
        }
        
        public static string label_select_list {
            get {
                return ResourceManager.GetString("label_select_list", resourceCulture);
            }
        }
        
        public static string label_size {
            get {
                return ResourceManager.GetString("label_size", resourceCulture);
            }
        }
        
        public static string label_split_comma_separated_text {
            get {
                return ResourceManager.GetString("label_split_comma_separated_text", resourceCulture);
            }
        }
        
        public static string label_still_fetching_tasks {
            get {
                return ResourceManager.GetString("label_still_fetching_tasks", resourceCulture);
            }
        }
        
        public static string label_sync {
            get {
                return ResourceManager.GetString("label_sync", resourceCulture);
            }
        }
        
        public static string label_sync_failed {
            get {
                return ResourceManager.GetString("label_sync_failed", resourceCulture);
            }
        }
        
        public static string label_syncing {
            get {
                return ResourceManager.GetString("label_syncing", resourceCulture);
            }
        }
        
        public static string label_task_added_to_X {
            get {
                return ResourceManager.GetString("label_task_added_to_X", resourceCulture);
            }
        }
        
        public static string label_tell_friends {
            get {
                return ResourceManager.GetString("label_tell_friends", resourceCulture);
            }
        }
        
        public static string label_time {
            get {
                return ResourceManager.GetString("label_time", resourceCulture);
            }
        }
        
        public static string label_time_am {
            get {
                return ResourceManager.GetString("label_time_am", resourceCulture);
            }
        }
        
        public static string label_time_day {
            get {
                return ResourceManager.GetString("label_time_day", resourceCulture);
            }
        }
        
        public static string label_time_day_plural {
            get {
                return ResourceManager.GetString("label_time_day_plural", resourceCulture);
            }
        }
        
        public static string label_time_hour {
            get {
                return ResourceManager.GetString("label_time_hour", resourceCulture);
            }
        }
        
        public static string label_time_hour_plural {
            get {
                return ResourceManager.GetString("label_time_hour_plural", resourceCulture);
            }
        }
        
        public static string label_time_minute {
            get {
                return ResourceManager.GetString("label_time_minute", resourceCulture);
            }
        }
        
        public static string label_time_minute_plural {
            get {
                return ResourceManager.GetString("label_time_minute_plural", resourceCulture);
            }
        }
        
        public static string label_time_month {
            get {
                return ResourceManager.GetString("label_time_month", resourceCulture);
            }
        }
        
        public static string label_time_month_plural {
            get {
                return ResourceManager.GetString("label_time_month_plural", resourceCulture);
            }
        }
        
        public static string label_time_pm {
            get {
                return ResourceManager.GetString("label_time_pm", resourceCulture);
            }
        }
        
        public static string label_time_second {
            get {
                return ResourceManager.GetString("label_time_second", resourceCulture);
            }
        }
        
        public static string label_time_second_plural {
            get {
                return ResourceManager.GetString("label_time_second_plural", resourceCulture);
            }
        }
        
        public static string label_time_week {
            get {
                return ResourceManager.GetString("label_time_week", resourceCulture);
            }
        }
        
        public static string label_time_week_plural {
            get {
                return ResourceManager.GetString("label_time_week_plural", resourceCulture);
            }
        }
        
        public static string label_time_year {
            get {
                return ResourceManager.GetString("label_time_year", resourceCulture);
            }
        }
        
        public static string label_time_year_plural {
            get {
                return ResourceManager.GetString("label_time_year_plural", resourceCulture);
            }
        }
        
        public static string label_unassigned {
            get {
                return ResourceManager.GetString("label_unassigned", resourceCulture);
            }
        }
        
        public static string label_update_available {
            get {
                return ResourceManager.GetString("label_update_available", resourceCulture);
            }
        }
        
        public static string label_update_available_android {
            get {
                return ResourceManager.GetString("label_update_available_android", resourceCulture);
            }
        }
        
        public static string label_update_available_ios {
            get {
                return ResourceManager.GetString("label_update_available_ios", resourceCulture);
            }
        }
        
        public static string label_update_available_mac {
            get {
                return ResourceManager.GetString("label_update_available_mac", resourceCulture);
            }
        }
        
        public static string label_update_completed_please_restart {
            get {
                return ResourceManager.GetString("label_update_completed_please_restart", resourceCulture);
            }
        }
        
        public static string label_update_deprecated {
            get {
                return ResourceManager.GetString("label_update_deprecated", resourceCulture);
            }
        }
        
        public static string label_update_deprecated_android {
            get {
                return ResourceManager.GetString("label_update_deprecated_android", resourceCulture);
            }
        }
        
        public static string label_update_deprecated_ios {
            get {
                return ResourceManager.GetString("label_update_deprecated_ios", resourceCulture);
            }
        }
        
        public static string label_update_deprecated_mac {
            get {
                return ResourceManager.GetString("label_update_deprecated_mac", resourceCulture);
            }
        }
        
        public static string label_update_required {
            get {
                return ResourceManager.GetString("label_update_required", resourceCulture);
            }
        }
        
        public static string label_update_required_android {
            get {
                return ResourceManager.GetString("label_update_required_android", resourceCulture);
            }
        }
        
        public static string label_update_required_ios {
            get {
                return ResourceManager.GetString("label_update_required_ios", resourceCulture);
            }
        }
        
        public static string label_update_required_mac {
            get {
                return ResourceManager.GetString("label_update_required_mac", resourceCulture);
            }
        }
        
        public static string label_uploading_photo {
            get {
                return ResourceManager.GetString("label_uploading_photo", resourceCulture);
            }
        }
        
        public static string label_wunderlist_to_get_things_done {
            get {
                return ResourceManager.GetString("label_wunderlist_to_get_things_done", resourceCulture);
            }
        }
        
        public static string label_wunderlist_uses {
            get {
                return ResourceManager.GetString("label_wunderlist_uses", resourceCulture);
            }
        }
        
        public static string label_X_completed_tasks_heading_plural {
            get {
                return ResourceManager.GetString("label_X_completed_tasks_heading_plural", resourceCulture);
            }
        }
        
        public static string label_X_selected {
            get {
                return ResourceManager.GetString("label_X_selected", resourceCulture);
            }
        }
        
        public static string label_X_selected_plural {
            get {
                return ResourceManager.GetString("label_X_selected_plural", resourceCulture);
            }
        }
        
        public static string label_you_also_have_1_more_unread_notification {
            get {
                return ResourceManager.GetString("label_you_also_have_1_more_unread_notification", resourceCulture);
            }
        }
        
        public static string label_you_also_have_X_more_unread_notifications_plural {
            get {
                return ResourceManager.GetString("label_you_also_have_X_more_unread_notifications_plural", resourceCulture);
            }
        }
        
        public static string label_your_email_address {
            get {
                return ResourceManager.GetString("label_your_email_address", resourceCulture);
            }
        }
        
        public static string label_your_name {
            get {
                return ResourceManager.GetString("label_your_name", resourceCulture);
            }
        }
        
        public static string lets_move_ask_for_move_app {
            get {
                return ResourceManager.GetString("lets_move_ask_for_move_app", resourceCulture);
            }
        }
        
        public static string lets_move_dont_move {
            get {
                return ResourceManager.GetString("lets_move_dont_move", resourceCulture);
            }
        }
        
        public static string lets_move_hint {
            get {
                return ResourceManager.GetString("lets_move_hint", resourceCulture);
            }
        }
        
        public static string lets_move_needs_admin_permission {
            get {
                return ResourceManager.GetString("lets_move_needs_admin_permission", resourceCulture);
            }
        }
        
        public static string lets_move_to_app_folder {
            get {
                return ResourceManager.GetString("lets_move_to_app_folder", resourceCulture);
            }
        }
        
        public static string lets_move_to_app_folder_in_home_folder {
            get {
                return ResourceManager.GetString("lets_move_to_app_folder_in_home_folder", resourceCulture);
            }
        }
        
        public static string lets_move_to_app_folder_not_possible {
            get {
                return ResourceManager.GetString("lets_move_to_app_folder_not_possible", resourceCulture);
            }
        }
        
        public static string login_accept_terms {
            get {
                return ResourceManager.GetString("login_accept_terms", resourceCulture);
            }
        }
        
        public static string login_add_photo {
            get {
                return ResourceManager.GetString("login_add_photo", resourceCulture);
            }
        }
        
        public static string login_add_photo_heading {
            get {
                return ResourceManager.GetString("login_add_photo_heading", resourceCulture);
            }
        }
        
        public static string login_add_photo_hint {
            get {
                return ResourceManager.GetString("login_add_photo_hint", resourceCulture);
            }
        }
        
        public static string login_already_have_account {
            get {
                return ResourceManager.GetString("login_already_have_account", resourceCulture);
            }
        }
        
        public static string login_choose_from_gallery {
            get {
                return ResourceManager.GetString("login_choose_from_gallery", resourceCulture);
            }
        }
        
        public static string login_email_not_valid {
            get {
                return ResourceManager.GetString("login_email_not_valid", resourceCulture);
            }
        }
        
        public static string login_empty_email {
            get {
                return ResourceManager.GetString("login_empty_email", resourceCulture);
            }
        }
        
        public static string login_empty_name {
            get {
                return ResourceManager.GetString("login_empty_name", resourceCulture);
            }
        }
        
        public static string login_empty_password {
            get {
                return ResourceManager.GetString("login_empty_password", resourceCulture);
            }
        }
        
        public static string login_enter_name {
            get {
                return ResourceManager.GetString("login_enter_name", resourceCulture);
            }
        }
        
        public static string login_enter_name_hint {
            get {
                return ResourceManager.GetString("login_enter_name_hint", resourceCulture);
            }
        }
        
        public static string login_enter_password {
            get {
                return ResourceManager.GetString("login_enter_password", resourceCulture);
            }
        }
        
        public static string login_enter_password_hint {
            get {
                return ResourceManager.GetString("login_enter_password_hint", resourceCulture);
            }
        }
        
        public static string login_forgot_password {
            get {
                return ResourceManager.GetString("login_forgot_password", resourceCulture);
            }
        }
        
        public static string login_forgot_password_heading {
            get {
                return ResourceManager.GetString("login_forgot_password_heading", resourceCulture);
            }
        }
        
        public static string login_forgot_password_text {
            get {
                return ResourceManager.GetString("login_forgot_password_text", resourceCulture);
            }
        }
        
        public static string login_initialize {
            get {
                return ResourceManager.GetString("login_initialize", resourceCulture);
            }
        }
        
        public static string login_initialize_error {
            get {
                return ResourceManager.GetString("login_initialize_error", resourceCulture);
            }
        }
        
        public static string login_login {
            get {
                return ResourceManager.GetString("login_login", resourceCulture);
            }
        }
        
        public static string login_no_account_yet {
            get {
                return ResourceManager.GetString("login_no_account_yet", resourceCulture);
            }
        }
        
        public static string login_password_changed {
            get {
                return ResourceManager.GetString("login_password_changed", resourceCulture);
            }
        }
        
        public static string login_password_not_match {
            get {
                return ResourceManager.GetString("login_password_not_match", resourceCulture);
            }
        }
        
        public static string login_password_not_valid {
            get {
                return ResourceManager.GetString("login_password_not_valid", resourceCulture);
            }
        }
        
        public static string login_password_reset_email_has_been_sent {
            get {
                return ResourceManager.GetString("login_password_reset_email_has_been_sent", resourceCulture);
            }
        }
        
        public static string login_password_too_short {
            get {
                return ResourceManager.GetString("login_password_too_short", resourceCulture);
            }
        }
        
        public static string login_password_too_short_legacy {
            get {
                return ResourceManager.GetString("login_password_too_short_legacy", resourceCulture);
            }
        }
        
        public static string login_reset_password_heading {
            get {
                return ResourceManager.GetString("login_reset_password_heading", resourceCulture);
            }
        }
        
        public static string login_reset_password_success {
            get {
                return ResourceManager.GetString("login_reset_password_success", resourceCulture);
            }
        }
        
        public static string login_reset_password_success_heading {
            get {
                return ResourceManager.GetString("login_reset_password_success_heading", resourceCulture);
            }
        }
        
        public static string login_sign_up {
            get {
                return ResourceManager.GetString("login_sign_up", resourceCulture);
            }
        }
        
        public static string login_skip_upload_photo {
            get {
                return ResourceManager.GetString("login_skip_upload_photo", resourceCulture);
            }
        }
        
        public static string login_upload_photo {
            get {
                return ResourceManager.GetString("login_upload_photo", resourceCulture);
            }
        }
        
        public static string login_upload_photo_later {
            get {
                return ResourceManager.GetString("login_upload_photo_later", resourceCulture);
            }
        }
        
        public static string login_want_to_try_again {
            get {
                return ResourceManager.GetString("login_want_to_try_again", resourceCulture);
            }
        }
        
        public static string logout_failed_X {
            get {
                return ResourceManager.GetString("logout_failed_X", resourceCulture);
            }
        }
        
        public static string logout_timeout_text {
            get {
                return ResourceManager.GetString("logout_timeout_text", resourceCulture);
            }
        }
        
        public static string logout_timeout_title {
            get {
                return ResourceManager.GetString("logout_timeout_title", resourceCulture);
            }
        }
        
        public static string Make_Lower_Case {
            get {
                return ResourceManager.GetString("Make Lower Case", resourceCulture);
            }
        }
        
        public static string Make_Upper_Case {
            get {
                return ResourceManager.GetString("Make Upper Case", resourceCulture);
            }
        }
        
        public static string menubar_check_for_app_updates {
            get {
                return ResourceManager.GetString("menubar_check_for_app_updates", resourceCulture);
            }
        }
        
        public static string menubar_delete_list {
            get {
                return ResourceManager.GetString("menubar_delete_list", resourceCulture);
            }
        }
        
        public static string menubar_delete_subtask {
            get {
                return ResourceManager.GetString("menubar_delete_subtask", resourceCulture);
            }
        }
        
        public static string menubar_delete_subtask_plural {
            get {
                return ResourceManager.GetString("menubar_delete_subtask_plural", resourceCulture);
            }
        }
        
        public static string menubar_delete_task {
            get {
                return ResourceManager.GetString("menubar_delete_task", resourceCulture);
            }
        }
        
        public static string menubar_delete_task_plural {
            get {
                return ResourceManager.GetString("menubar_delete_task_plural", resourceCulture);
            }
        }
        
        public static string meta_description {
            get {
                return ResourceManager.GetString("meta_description", resourceCulture);
            }
        }
        
        public static string meta_keywords {
            get {
                return ResourceManager.GetString("meta_keywords", resourceCulture);
            }
        }
        
        public static string meta_title {
            get {
                return ResourceManager.GetString("meta_title", resourceCulture);
            }
        }
        
        public static string migrate_confirm_offline_data_login {
            get {
                return ResourceManager.GetString("migrate_confirm_offline_data_login", resourceCulture);
            }
        }
        
        public static string migrate_confirm_offline_data_signup {
            get {
                return ResourceManager.GetString("migrate_confirm_offline_data_signup", resourceCulture);
            }
        }
        
        public static string migrate_previous_account_confirmation {
            get {
                return ResourceManager.GetString("migrate_previous_account_confirmation", resourceCulture);
            }
        }
        
        public static string Minified_View {
            get {
                return ResourceManager.GetString("Minified View", resourceCulture);
            }
        }
        
        public static string Minimize {
            get {
                return ResourceManager.GetString("Minimize", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_add_subtasks {
            get {
                return ResourceManager.GetString("mobile_tutorial_add_subtasks", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_get_started {
            get {
                return ResourceManager.GetString("mobile_tutorial_get_started", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_organize_yourself {
            get {
                return ResourceManager.GetString("mobile_tutorial_organize_yourself", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_share_lists {
            get {
                return ResourceManager.GetString("mobile_tutorial_share_lists", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_use_wunderlist {
            get {
                return ResourceManager.GetString("mobile_tutorial_use_wunderlist", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_welcome_to {
            get {
                return ResourceManager.GetString("mobile_tutorial_welcome_to", resourceCulture);
            }
        }
        
        public static string mobile_tutorial_wunderlist_subtitle {
            get {
                return ResourceManager.GetString("mobile_tutorial_wunderlist_subtitle", resourceCulture);
            }
        }
        
        public static string non_pro_trial_assign_next_to_do_X {
            get {
                return ResourceManager.GetString("non_pro_trial_assign_next_to_do_X", resourceCulture);
            }
        }
        
        public static string non_pro_trial_free_limit_reached {
            get {
                return ResourceManager.GetString("non_pro_trial_free_limit_reached", resourceCulture);
            }
        }
        
        public static string non_pro_trial_upload_next_file_X {
            get {
                return ResourceManager.GetString("non_pro_trial_upload_next_file_X", resourceCulture);
            }
        }
        
        public static string non_pro_trial_write_next_comment_X {
            get {
                return ResourceManager.GetString("non_pro_trial_write_next_comment_X", resourceCulture);
            }
        }
        
        public static string Normal_View {
            get {
                return ResourceManager.GetString("Normal View", resourceCulture);
            }
        }
        
        public static string notification_add_extension_to_browser {
            get {
                return ResourceManager.GetString("notification_add_extension_to_browser", resourceCulture);
            }
        }
        
        public static string notification_add_to_browser {
            get {
                return ResourceManager.GetString("notification_add_to_browser", resourceCulture);
            }
        }
    }
}
