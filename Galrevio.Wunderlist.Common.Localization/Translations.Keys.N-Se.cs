namespace Galrevio.Wunderlist.Common.Localization {
    public partial class Translations {
        
        public static string notification_X_and_X_commented_on_X {
            get {
                return ResourceManager.GetString("notification_X_and_X_commented_on_X", resourceCulture);
            }
        }
        
        public static string notification_X_and_X_others_commented_on_X {
            get {
                return ResourceManager.GetString("notification_X_and_X_others_commented_on_X", resourceCulture);
            }
        }
        
        public static string notification_X_commented_on_X {
            get {
                return ResourceManager.GetString("notification_X_commented_on_X", resourceCulture);
            }
        }
        
        public static string notifications_desktop_disable_systray_context_menu {
            get {
                return ResourceManager.GetString("notifications_desktop_disable_systray_context_menu", resourceCulture);
            }
        }
        
        public static string notifications_desktop_enable_heading {
            get {
                return ResourceManager.GetString("notifications_desktop_enable_heading", resourceCulture);
            }
        }
        
        public static string notifications_desktop_enable_systray_context_menu {
            get {
                return ResourceManager.GetString("notifications_desktop_enable_systray_context_menu", resourceCulture);
            }
        }
        
        public static string notifications_desktop_enable_text {
            get {
                return ResourceManager.GetString("notifications_desktop_enable_text", resourceCulture);
            }
        }
        
        public static string notifications_event_accept {
            get {
                return ResourceManager.GetString("notifications_event_accept", resourceCulture);
            }
        }
        
        public static string notifications_event_accepted {
            get {
                return ResourceManager.GetString("notifications_event_accepted", resourceCulture);
            }
        }
        
        public static string notifications_no_notifications {
            get {
                return ResourceManager.GetString("notifications_no_notifications", resourceCulture);
            }
        }

        public static string notifications_no_notifications_message {
            get {
                return ResourceManager.GetString("notifications_no_notifications_message", resourceCulture);
            }
        }
        
        public static string notifications_require_account {
            get {
                return ResourceManager.GetString("notifications_require_account", resourceCulture);
            }
        }
        
        public static string notifications_the_task_X_is_due {
            get {
                return ResourceManager.GetString("notifications_the_task_X_is_due", resourceCulture);
            }
        }
        
        public static string notifications_the_task_X_is_due_in_X {
            get {
                return ResourceManager.GetString("notifications_the_task_X_is_due_in_X", resourceCulture);
            }
        }
        
        public static string NSContactsUsageDescription {
            get {
                return ResourceManager.GetString("NSContactsUsageDescription", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string payment_description_could_not_process_request {
            get {
                return ResourceManager.GetString("payment_description_could_not_process_request", resourceCulture);
            }
        }
        
        public static string payment_description_payment_declined {
            get {
                return ResourceManager.GetString("payment_description_payment_declined", resourceCulture);
            }
        }
        
        public static string payment_description_payment_pending_X {
            get {
                return ResourceManager.GetString("payment_description_payment_pending_X", resourceCulture);
            }
        }
        
        public static string payment_description_payment_process_error_X {
            get {
                return ResourceManager.GetString("payment_description_payment_process_error_X", resourceCulture);
            }
        }
        
        public static string payment_description_session_timed_out {
            get {
                return ResourceManager.GetString("payment_description_session_timed_out", resourceCulture);
            }
        }
        
        public static string payment_description_welcome_to_wunderlist_family_X {
            get {
                return ResourceManager.GetString("payment_description_welcome_to_wunderlist_family_X", resourceCulture);
            }
        }
        
        public static string payment_description_you_have_cancelled_payment_X {
            get {
                return ResourceManager.GetString("payment_description_you_have_cancelled_payment_X", resourceCulture);
            }
        }
        
        public static string payment_form_address {
            get {
                return ResourceManager.GetString("payment_form_address", resourceCulture);
            }
        }
        
        public static string payment_form_benefit_assigning {
            get {
                return ResourceManager.GetString("payment_form_benefit_assigning", resourceCulture);
            }
        }
        
        public static string payment_form_benefit_comments_soon {
            get {
                return ResourceManager.GetString("payment_form_benefit_comments_soon", resourceCulture);
            }
        }
        
        public static string payment_form_benefit_new_backgrounds {
            get {
                return ResourceManager.GetString("payment_form_benefit_new_backgrounds", resourceCulture);
            }
        }
        
        public static string payment_form_benefit_unlimited_subtasks {
            get {
                return ResourceManager.GetString("payment_form_benefit_unlimited_subtasks", resourceCulture);
            }
        }
        
        public static string payment_form_button_cancel_payment {
            get {
                return ResourceManager.GetString("payment_form_button_cancel_payment", resourceCulture);
            }
        }
        
        public static string payment_form_button_pay_with {
            get {
                return ResourceManager.GetString("payment_form_button_pay_with", resourceCulture);
            }
        }
        
        public static string payment_form_button_pay_with_credit_card {
            get {
                return ResourceManager.GetString("payment_form_button_pay_with_credit_card", resourceCulture);
            }
        }
        
        public static string payment_form_button_return_to_wunderlist {
            get {
                return ResourceManager.GetString("payment_form_button_return_to_wunderlist", resourceCulture);
            }
        }
        
        public static string payment_form_card_holder_name {
            get {
                return ResourceManager.GetString("payment_form_card_holder_name", resourceCulture);
            }
        }
        
        public static string payment_form_city {
            get {
                return ResourceManager.GetString("payment_form_city", resourceCulture);
            }
        }
        
        public static string payment_form_company_name {
            get {
                return ResourceManager.GetString("payment_form_company_name", resourceCulture);
            }
        }
        
        public static string payment_form_country {
            get {
                return ResourceManager.GetString("payment_form_country", resourceCulture);
            }
        }
        
        public static string payment_form_credit_card_number {
            get {
                return ResourceManager.GetString("payment_form_credit_card_number", resourceCulture);
            }
        }
        
        public static string payment_form_error_personal_details {
            get {
                return ResourceManager.GetString("payment_form_error_personal_details", resourceCulture);
            }
        }
        
        public static string payment_form_error_return_to_wunderlist {
            get {
                return ResourceManager.GetString("payment_form_error_return_to_wunderlist", resourceCulture);
            }
        }
        
        public static string payment_form_error_something_went_wrong {
            get {
                return ResourceManager.GetString("payment_form_error_something_went_wrong", resourceCulture);
            }
        }
        
        public static string payment_form_error_validation_failure {
            get {
                return ResourceManager.GetString("payment_form_error_validation_failure", resourceCulture);
            }
        }
        
        public static string payment_form_error_X {
            get {
                return ResourceManager.GetString("payment_form_error_X", resourceCulture);
            }
        }
        
        public static string payment_form_expiration_date {
            get {
                return ResourceManager.GetString("payment_form_expiration_date", resourceCulture);
            }
        }
        
        public static string payment_form_first_name {
            get {
                return ResourceManager.GetString("payment_form_first_name", resourceCulture);
            }
        }
        
        public static string payment_form_inludes_vat {
            get {
                return ResourceManager.GetString("payment_form_inludes_vat", resourceCulture);
            }
        }
        
        public static string payment_form_last_name {
            get {
                return ResourceManager.GetString("payment_form_last_name", resourceCulture);
            }
        }
        
        public static string payment_form_order_details {
            get {
                return ResourceManager.GetString("payment_form_order_details", resourceCulture);
            }
        }
        
        public static string payment_form_placeholder_optional {
            get {
                return ResourceManager.GetString("payment_form_placeholder_optional", resourceCulture);
            }
        }
        
        public static string payment_form_price_for_interval_X {
            get {
                return ResourceManager.GetString("payment_form_price_for_interval_X", resourceCulture);
            }
        }
        
        public static string payment_form_purchase_for_business {
            get {
                return ResourceManager.GetString("payment_form_purchase_for_business", resourceCulture);
            }
        }
        
        public static string payment_form_purchase_now {
            get {
                return ResourceManager.GetString("payment_form_purchase_now", resourceCulture);
            }
        }
        
        public static string payment_form_security_code {
            get {
                return ResourceManager.GetString("payment_form_security_code", resourceCulture);
            }
        }
        
        public static string payment_form_security_code_description {
            get {
                return ResourceManager.GetString("payment_form_security_code_description", resourceCulture);
            }
        }
        
        public static string payment_form_security_code_heading {
            get {
                return ResourceManager.GetString("payment_form_security_code_heading", resourceCulture);
            }
        }
        
        public static string payment_form_security_code_location {
            get {
                return ResourceManager.GetString("payment_form_security_code_location", resourceCulture);
            }
        }
        
        public static string payment_form_state {
            get {
                return ResourceManager.GetString("payment_form_state", resourceCulture);
            }
        }
        
        public static string payment_form_vat_number {
            get {
                return ResourceManager.GetString("payment_form_vat_number", resourceCulture);
            }
        }
        
        public static string payment_form_zip_code {
            get {
                return ResourceManager.GetString("payment_form_zip_code", resourceCulture);
            }
        }
        
        public static string payment_heading_thanks_for_becoming_pro {
            get {
                return ResourceManager.GetString("payment_heading_thanks_for_becoming_pro", resourceCulture);
            }
        }
        
        public static string payment_heading_thanks_for_upgrading_payment_pending {
            get {
                return ResourceManager.GetString("payment_heading_thanks_for_upgrading_payment_pending", resourceCulture);
            }
        }
        
        public static string payment_heading_you_have_cancelled_payment {
            get {
                return ResourceManager.GetString("payment_heading_you_have_cancelled_payment", resourceCulture);
            }
        }
        
        public static string payment_heading_your_session_timed_out {
            get {
                return ResourceManager.GetString("payment_heading_your_session_timed_out", resourceCulture);
            }
        }
        
        public static string photo_file_name_format_X {
            get {
                return ResourceManager.GetString("photo_file_name_format_X", resourceCulture);
            }
        }
        
        public static string placeholder_add_comments {
            get {
                return ResourceManager.GetString("placeholder_add_comments", resourceCulture);
            }
        }
        
        public static string placeholder_add_due_today_to_inbox {
            get {
                return ResourceManager.GetString("placeholder_add_due_today_to_inbox", resourceCulture);
            }
        }
        
        public static string placeholder_add_list {
            get {
                return ResourceManager.GetString("placeholder_add_list", resourceCulture);
            }
        }
        
        public static string placeholder_add_note {
            get {
                return ResourceManager.GetString("placeholder_add_note", resourceCulture);
            }
        }
        
        public static string placeholder_add_starred_to_inbox {
            get {
                return ResourceManager.GetString("placeholder_add_starred_to_inbox", resourceCulture);
            }
        }
        
        public static string placeholder_add_subtask {
            get {
                return ResourceManager.GetString("placeholder_add_subtask", resourceCulture);
            }
        }
        
        public static string placeholder_add_task_mobile {
            get {
                return ResourceManager.GetString("placeholder_add_task_mobile", resourceCulture);
            }
        }
        
        public static string placeholder_add_task_to_X {
            get {
                return ResourceManager.GetString("placeholder_add_task_to_X", resourceCulture);
            }
        }
        
        public static string placeholder_add_to_inbox {
            get {
                return ResourceManager.GetString("placeholder_add_to_inbox", resourceCulture);
            }
        }
        
        public static string placeholder_enter_list_name {
            get {
                return ResourceManager.GetString("placeholder_enter_list_name", resourceCulture);
            }
        }
        
        public static string placeholder_invite_friends_encouragement {
            get {
                return ResourceManager.GetString("placeholder_invite_friends_encouragement", resourceCulture);
            }
        }
        
        public static string placeholder_never_repeat {
            get {
                return ResourceManager.GetString("placeholder_never_repeat", resourceCulture);
            }
        }
        
        public static string placeholder_new_list {
            get {
                return ResourceManager.GetString("placeholder_new_list", resourceCulture);
            }
        }
        
        public static string placeholder_remind_me {
            get {
                return ResourceManager.GetString("placeholder_remind_me", resourceCulture);
            }
        }
        
        public static string placeholder_reply {
            get {
                return ResourceManager.GetString("placeholder_reply", resourceCulture);
            }
        }
        
        public static string placeholder_search {
            get {
                return ResourceManager.GetString("placeholder_search", resourceCulture);
            }
        }
        
        public static string placeholder_set_due_date {
            get {
                return ResourceManager.GetString("placeholder_set_due_date", resourceCulture);
            }
        }
        
        public static string placeholder_set_recurrence {
            get {
                return ResourceManager.GetString("placeholder_set_recurrence", resourceCulture);
            }
        }

        public static string placeholder_sharing_search {
            get {
                return ResourceManager.GetString("placeholder_sharing_search", resourceCulture);
            }
        }
        
        public static string prenamed_list_education_books_to_read {
            get {
                return ResourceManager.GetString("prenamed_list_education_books_to_read", resourceCulture);
            }
        }
        
        public static string prenamed_list_education_chores {
            get {
                return ResourceManager.GetString("prenamed_list_education_chores", resourceCulture);
            }
        }
        
        public static string prenamed_list_education_homework {
            get {
                return ResourceManager.GetString("prenamed_list_education_homework", resourceCulture);
            }
        }
        
        public static string prenamed_list_movies {
            get {
                return ResourceManager.GetString("prenamed_list_movies", resourceCulture);
            }
        }
        
        public static string prenamed_list_private {
            get {
                return ResourceManager.GetString("prenamed_list_private", resourceCulture);
            }
        }
        
        public static string prenamed_list_read_later {
            get {
                return ResourceManager.GetString("prenamed_list_read_later", resourceCulture);
            }
        }
        
        public static string prenamed_list_shopping {
            get {
                return ResourceManager.GetString("prenamed_list_shopping", resourceCulture);
            }
        }
        
        public static string prenamed_list_wishlist {
            get {
                return ResourceManager.GetString("prenamed_list_wishlist", resourceCulture);
            }
        }
        
        public static string prenamed_list_work {
            get {
                return ResourceManager.GetString("prenamed_list_work", resourceCulture);
            }
        }
        
        public static string print_label {
            get {
                return ResourceManager.GetString("print_label", resourceCulture);
            }
        }
        
        public static string print_landscape {
            get {
                return ResourceManager.GetString("print_landscape", resourceCulture);
            }
        }
        
        public static string print_list_signature {
            get {
                return ResourceManager.GetString("print_list_signature", resourceCulture);
            }
        }
        
        public static string print_notes_heading {
            get {
                return ResourceManager.GetString("print_notes_heading", resourceCulture);
            }
        }
        
        public static string print_page_footer_label {
            get {
                return ResourceManager.GetString("print_page_footer_label", resourceCulture);
            }
        }
        
        public static string print_page_setup_label {
            get {
                return ResourceManager.GetString("print_page_setup_label", resourceCulture);
            }
        }
        
        public static string print_portrait {
            get {
                return ResourceManager.GetString("print_portrait", resourceCulture);
            }
        }
        
        public static string print_subtasks_heading {
            get {
                return ResourceManager.GetString("print_subtasks_heading", resourceCulture);
            }
        }
        
        public static string quit_application_also_quits_local_reminders {
            get {
                return ResourceManager.GetString("quit_application_also_quits_local_reminders", resourceCulture);
            }
        }
        
        public static string Quit_Wunderlist {
            get {
                return ResourceManager.GetString("Quit Wunderlist", resourceCulture);
            }
        }
        
        public static string rate_app_button_later {
            get {
                return ResourceManager.GetString("rate_app_button_later", resourceCulture);
            }
        }
        
        public static string rate_app_button_no {
            get {
                return ResourceManager.GetString("rate_app_button_no", resourceCulture);
            }
        }
        
        public static string rate_app_button_yes {
            get {
                return ResourceManager.GetString("rate_app_button_yes", resourceCulture);
            }
        }
        
        public static string rate_app_heading {
            get {
                return ResourceManager.GetString("rate_app_heading", resourceCulture);
            }
        }
        
        public static string rate_app_message {
            get {
                return ResourceManager.GetString("rate_app_message", resourceCulture);
            }
        }
        
        public static string rate_app_message_android {
            get {
                return ResourceManager.GetString("rate_app_message_android", resourceCulture);
            }
        }
        
        public static string rate_app_message_web_chrome {
            get {
                return ResourceManager.GetString("rate_app_message_web_chrome", resourceCulture);
            }
        }
        
        public static string rate_app_no_store_installed {
            get {
                return ResourceManager.GetString("rate_app_no_store_installed", resourceCulture);
            }
        }
        
        public static string rate_label {
            get {
                return ResourceManager.GetString("rate_label", resourceCulture);
            }
        }
        
        public static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        public static string Rename_Selected_List {
            get {
                return ResourceManager.GetString("Rename Selected List", resourceCulture);
            }
        }
        
        public static string restart_after_language_changes {
            get {
                return ResourceManager.GetString("restart_after_language_changes", resourceCulture);
            }
        }
        
        public static string samsung_app_store_label {
            get {
                return ResourceManager.GetString("samsung_app_store_label", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Select_All {
            get {
                return ResourceManager.GetString("Select All", resourceCulture);
            }
        }
        
        public static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        public static string setting_description_cancel_subscription {
            get {
                return ResourceManager.GetString("setting_description_cancel_subscription", resourceCulture);
            }
        }
        
        public static string setting_heading_cancel_subscription {
            get {
                return ResourceManager.GetString("setting_heading_cancel_subscription", resourceCulture);
            }
        }
        
        public static string setting_hint_cancelling_subscription {
            get {
                return ResourceManager.GetString("setting_hint_cancelling_subscription", resourceCulture);
            }
        }
        
        public static string setting_label_cancel_subscription {
            get {
                return ResourceManager.GetString("setting_label_cancel_subscription", resourceCulture);
            }
        }
        
        public static string setting_label_cancel_subscription_failure {
            get {
                return ResourceManager.GetString("setting_label_cancel_subscription_failure", resourceCulture);
            }
        }
        
        public static string setting_label_cancel_subscription_success {
            get {
                return ResourceManager.GetString("setting_label_cancel_subscription_success", resourceCulture);
            }
        }
        
        public static string setting_label_cancelling_subscription {
            get {
                return ResourceManager.GetString("setting_label_cancelling_subscription", resourceCulture);
            }
        }
        
        public static string setting_label_manage_subscription {
            get {
                return ResourceManager.GetString("setting_label_manage_subscription", resourceCulture);
            }
        }
        
        public static string setting_label_next_billing_date {
            get {
                return ResourceManager.GetString("setting_label_next_billing_date", resourceCulture);
            }
        }
        
        public static string settings_about_blog {
            get {
                return ResourceManager.GetString("settings_about_blog", resourceCulture);
            }
        }
        
        public static string settings_account_account_backup {
            get {
                return ResourceManager.GetString("settings_account_account_backup", resourceCulture);
            }
        }
        
        public static string settings_account_backup_description {
            get {
                return ResourceManager.GetString("settings_account_backup_description", resourceCulture);
            }
        }
        
        public static string settings_account_change_email {
            get {
                return ResourceManager.GetString("settings_account_change_email", resourceCulture);
            }
        }
        
        public static string settings_account_change_email_error_same {
            get {
                return ResourceManager.GetString("settings_account_change_email_error_same", resourceCulture);
            }
        }
        
        public static string settings_account_change_email_hint_X {
            get {
                return ResourceManager.GetString("settings_account_change_email_hint_X", resourceCulture);
            }
        }
        
        public static string settings_account_change_email_mobile {
            get {
                return ResourceManager.GetString("settings_account_change_email_mobile", resourceCulture);
            }
        }
        
        public static string settings_account_change_email_mobile_title {
            get {
                return ResourceManager.GetString("settings_account_change_email_mobile_title", resourceCulture);
            }
        }
        
        public static string settings_account_change_email_success_X {
            get {
                return ResourceManager.GetString("settings_account_change_email_success_X", resourceCulture);
            }
        }
        
        public static string settings_account_change_name {
            get {
                return ResourceManager.GetString("settings_account_change_name", resourceCulture);
            }
        }
        
        public static string settings_account_change_password {
            get {
                return ResourceManager.GetString("settings_account_change_password", resourceCulture);
            }
        }
        
        public static string settings_account_change_password_error {
            get {
                return ResourceManager.GetString("settings_account_change_password_error", resourceCulture);
            }
        }
        
        public static string settings_account_change_password_hint_X {
            get {
                return ResourceManager.GetString("settings_account_change_password_hint_X", resourceCulture);
            }
        }
        
        public static string settings_account_change_password_mobile {
            get {
                return ResourceManager.GetString("settings_account_change_password_mobile", resourceCulture);
            }
        }
        
        public static string settings_account_change_password_mobile_title {
            get {
                return ResourceManager.GetString("settings_account_change_password_mobile_title", resourceCulture);
            }
        }
        
        public static string settings_account_change_password_success {
            get {
                return ResourceManager.GetString("settings_account_change_password_success", resourceCulture);
            }
        }
        
        public static string settings_account_change_picture {
            get {
                return ResourceManager.GetString("settings_account_change_picture", resourceCulture);
            }
        }
        
        public static string settings_account_change_picture_mobile {
            get {
                return ResourceManager.GetString("settings_account_change_picture_mobile", resourceCulture);
            }
        }
        
        public static string settings_account_click_to_download_backup {
            get {
                return ResourceManager.GetString("settings_account_click_to_download_backup", resourceCulture);
            }
        }
        
        public static string settings_account_connect_facebook_account {
            get {
                return ResourceManager.GetString("settings_account_connect_facebook_account", resourceCulture);
            }
        }
        
        public static string settings_account_create_backup {
            get {
                return ResourceManager.GetString("settings_account_create_backup", resourceCulture);
            }
        }
        
        public static string settings_account_current_password {
            get {
                return ResourceManager.GetString("settings_account_current_password", resourceCulture);
            }
        }
        
        public static string settings_account_data_is_being_processed {
            get {
                return ResourceManager.GetString("settings_account_data_is_being_processed", resourceCulture);
            }
        }
        
        public static string settings_account_delete_account {
            get {
                return ResourceManager.GetString("settings_account_delete_account", resourceCulture);
            }
        }
        
        public static string settings_account_delete_account_confirm {
            get {
                return ResourceManager.GetString("settings_account_delete_account_confirm", resourceCulture);
            }
        }
        
        public static string settings_account_delete_account_confirm_text {
            get {
                return ResourceManager.GetString("settings_account_delete_account_confirm_text", resourceCulture);
            }
        }
        
        public static string settings_account_delete_account_label_mobile {
            get {
                return ResourceManager.GetString("settings_account_delete_account_label_mobile", resourceCulture);
            }
        }
        
        public static string settings_account_delete_account_mobile_title {
            get {
                return ResourceManager.GetString("settings_account_delete_account_mobile_title", resourceCulture);
            }
        }
        
        public static string settings_account_delete_confirmation {
            get {
                return ResourceManager.GetString("settings_account_delete_confirmation", resourceCulture);
            }
        }
        
        public static string settings_account_delete_confirmation_text {
            get {
                return ResourceManager.GetString("settings_account_delete_confirmation_text", resourceCulture);
            }
        }
        
        public static string settings_account_delete_progress_heading {
            get {
                return ResourceManager.GetString("settings_account_delete_progress_heading", resourceCulture);
            }
        }
        
        public static string settings_account_delete_progress_text {
            get {
                return ResourceManager.GetString("settings_account_delete_progress_text", resourceCulture);
            }
        }
        
        public static string settings_account_disconnect_facebook_account {
            get {
                return ResourceManager.GetString("settings_account_disconnect_facebook_account", resourceCulture);
            }
        }
        
        public static string settings_account_drop_image {
            get {
                return ResourceManager.GetString("settings_account_drop_image", resourceCulture);
            }
        }
        
        public static string settings_account_facebook_account_connected_with_X {
            get {
                return ResourceManager.GetString("settings_account_facebook_account_connected_with_X", resourceCulture);
            }
        }
        
        public static string settings_account_fetching_data {
            get {
                return ResourceManager.GetString("settings_account_fetching_data", resourceCulture);
            }
        }
        
        public static string settings_account_header_account_X {
            get {
                return ResourceManager.GetString("settings_account_header_account_X", resourceCulture);
            }
        }
        
        public static string settings_account_header_free {
            get {
                return ResourceManager.GetString("settings_account_header_free", resourceCulture);
            }
        }
        
        public static string settings_account_header_pro {
            get {
                return ResourceManager.GetString("settings_account_header_pro", resourceCulture);
            }
        }
        
        public static string settings_account_header_pro_account_X {
            get {
                return ResourceManager.GetString("settings_account_header_pro_account_X", resourceCulture);
            }
        }
        
        public static string settings_account_header_pro_description {
            get {
                return ResourceManager.GetString("settings_account_header_pro_description", resourceCulture);
            }
        }
        
        public static string settings_account_header_unregistered {
            get {
                return ResourceManager.GetString("settings_account_header_unregistered", resourceCulture);
            }
        }
        
        public static string settings_account_migration_explanation {
            get {
                return ResourceManager.GetString("settings_account_migration_explanation", resourceCulture);
            }
        }
        
        public static string settings_account_new_email {
            get {
                return ResourceManager.GetString("settings_account_new_email", resourceCulture);
            }
        }
        
        public static string settings_account_new_email_mobile {
            get {
                return ResourceManager.GetString("settings_account_new_email_mobile", resourceCulture);
            }
        }
        
        public static string settings_account_new_password {
            get {
                return ResourceManager.GetString("settings_account_new_password", resourceCulture);
            }
        }
        
        public static string settings_account_new_password_confirmation {
            get {
                return ResourceManager.GetString("settings_account_new_password_confirmation", resourceCulture);
            }
        }
        
        public static string settings_account_old_password {
            get {
                return ResourceManager.GetString("settings_account_old_password", resourceCulture);
            }
        }
        
        public static string settings_account_photo_choose_from_library {
            get {
                return ResourceManager.GetString("settings_account_photo_choose_from_library", resourceCulture);
            }
        }
        
        public static string settings_account_photo_choose_source {
            get {
                return ResourceManager.GetString("settings_account_photo_choose_source", resourceCulture);
            }
        }
        
        public static string settings_account_photo_remove_photo {
            get {
                return ResourceManager.GetString("settings_account_photo_remove_photo", resourceCulture);
            }
        }
        
        public static string settings_account_photo_take_a_photo {
            get {
                return ResourceManager.GetString("settings_account_photo_take_a_photo", resourceCulture);
            }
        }
        
        public static string settings_account_pro_description {
            get {
                return ResourceManager.GetString("settings_account_pro_description", resourceCulture);
            }
        }
        
        public static string settings_account_register_wunderlist_description {
            get {
                return ResourceManager.GetString("settings_account_register_wunderlist_description", resourceCulture);
            }
        }
        
        public static string settings_account_repeat_new_password {
            get {
                return ResourceManager.GetString("settings_account_repeat_new_password", resourceCulture);
            }
        }
        
        public static string settings_account_restore_backup {
            get {
                return ResourceManager.GetString("settings_account_restore_backup", resourceCulture);
            }
        }
        
        public static string settings_account_right_click_and_save_as {
            get {
                return ResourceManager.GetString("settings_account_right_click_and_save_as", resourceCulture);
            }
        }
        
        public static string settings_acknowledgements {
            get {
                return ResourceManager.GetString("settings_acknowledgements", resourceCulture);
            }
        }
        
        public static string settings_background_credits {
            get {
                return ResourceManager.GetString("settings_background_credits", resourceCulture);
            }
        }
        
        public static string settings_background_thanks {
            get {
                return ResourceManager.GetString("settings_background_thanks", resourceCulture);
            }
        }
        
        public static string settings_change_background_mobile {
            get {
                return ResourceManager.GetString("settings_change_background_mobile", resourceCulture);
            }
        }
        
        public static string settings_email_placeholder {
            get {
                return ResourceManager.GetString("settings_email_placeholder", resourceCulture);
            }
        }
        
        public static string settings_error_shortcut_already_in_use {
            get {
                return ResourceManager.GetString("settings_error_shortcut_already_in_use", resourceCulture);
            }
        }
        
        public static string settings_extend_subscription_button {
            get {
                return ResourceManager.GetString("settings_extend_subscription_button", resourceCulture);
            }
        }
        
        public static string settings_general_12_hour {
            get {
                return ResourceManager.GetString("settings_general_12_hour", resourceCulture);
            }
        }
        
        public static string settings_general_24_hour {
            get {
                return ResourceManager.GetString("settings_general_24_hour", resourceCulture);
            }
        }
        
        public static string settings_general_appicon_dock_only {
            get {
                return ResourceManager.GetString("settings_general_appicon_dock_only", resourceCulture);
            }
        }
        
        public static string settings_general_appicon_menubar_only {
            get {
                return ResourceManager.GetString("settings_general_appicon_menubar_only", resourceCulture);
            }
        }
        
        public static string settings_general_appicon_show_both {
            get {
                return ResourceManager.GetString("settings_general_appicon_show_both", resourceCulture);
            }
        }
        
        public static string settings_general_appicon_title {
            get {
                return ResourceManager.GetString("settings_general_appicon_title", resourceCulture);
            }
        }
        
        public static string settings_general_badge_title {
            get {
                return ResourceManager.GetString("settings_general_badge_title", resourceCulture);
            }
        }
        
        public static string settings_general_badge_title_mobile {
            get {
                return ResourceManager.GetString("settings_general_badge_title_mobile", resourceCulture);
            }
        }
        
        public static string settings_general_badge_type_conversations {
            get {
                return ResourceManager.GetString("settings_general_badge_type_conversations", resourceCulture);
            }
        }
        
        public static string settings_general_badge_type_due_tasks {
            get {
                return ResourceManager.GetString("settings_general_badge_type_due_tasks", resourceCulture);
            }
        }
        
        public static string settings_general_badge_type_never {
            get {
                return ResourceManager.GetString("settings_general_badge_type_never", resourceCulture);
            }
        }
        
        public static string settings_general_badge_type_never_mobile {
            get {
                return ResourceManager.GetString("settings_general_badge_type_never_mobile", resourceCulture);
            }
        }
        
        public static string settings_general_badge_type_notifications {
            get {
                return ResourceManager.GetString("settings_general_badge_type_notifications", resourceCulture);
            }
        }
        
        public static string settings_general_confirm_deletion {
            get {
                return ResourceManager.GetString("settings_general_confirm_deletion", resourceCulture);
            }
        }
        
        public static string settings_general_create_new_tasks {
            get {
                return ResourceManager.GetString("settings_general_create_new_tasks", resourceCulture);
            }
        }
        
        public static string settings_general_create_new_tasks_mobile {
            get {
                return ResourceManager.GetString("settings_general_create_new_tasks_mobile", resourceCulture);
            }
        }
        
        public static string settings_general_date_format {
            get {
                return ResourceManager.GetString("settings_general_date_format", resourceCulture);
            }
        }
        
        public static string settings_general_disable_hardware_rendering {
            get {
                return ResourceManager.GetString("settings_general_disable_hardware_rendering", resourceCulture);
            }
        }
        
        public static string settings_general_disable_hardware_rendering_hint {
            get {
                return ResourceManager.GetString("settings_general_disable_hardware_rendering_hint", resourceCulture);
            }
        }
        
        public static string settings_general_language {
            get {
                return ResourceManager.GetString("settings_general_language", resourceCulture);
            }
        }
        
        public static string settings_general_launch_at_login {
            get {
                return ResourceManager.GetString("settings_general_launch_at_login", resourceCulture);
            }
        }
        
        public static string settings_general_needs_restart {
            get {
                return ResourceManager.GetString("settings_general_needs_restart", resourceCulture);
            }
        }
        
        public static string settings_general_print_done_tasks {
            get {
                return ResourceManager.GetString("settings_general_print_done_tasks", resourceCulture);
            }
        }
        
        public static string settings_general_sound_explanation_mobile {
            get {
                return ResourceManager.GetString("settings_general_sound_explanation_mobile", resourceCulture);
            }
        }
        
        public static string settings_general_sound_new_notifications {
            get {
                return ResourceManager.GetString("settings_general_sound_new_notifications", resourceCulture);
            }
        }
        
        public static string settings_general_sound_new_notifications_mobile {
            get {
                return ResourceManager.GetString("settings_general_sound_new_notifications_mobile", resourceCulture);
            }
        }
        
        public static string settings_general_sound_task_completion {
            get {
                return ResourceManager.GetString("settings_general_sound_task_completion", resourceCulture);
            }
        }
        
        public static string settings_general_sound_task_completion_mobile {
            get {
                return ResourceManager.GetString("settings_general_sound_task_completion_mobile", resourceCulture);
            }
        }
    }
}
