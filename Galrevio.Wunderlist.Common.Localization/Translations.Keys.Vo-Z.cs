/*
 * Exposes a group of localized strings as static read-only properties on the partial Translations
 * class. Each getter passes a fixed key and the shared resourceCulture to
 * ResourceManager.GetString and returns the result unchanged. Nothing is cached here, so every
 * read performs a fresh lookup. The text a property returns therefore follows whatever
 * resourceCulture holds at the moment of the read. The properties do not depend on one another and
 * can be read in any order. The quoted literal inside each getter, not the property name, decides
 * which resource entry is fetched.
 */
namespace Galrevio.Wunderlist.Common.Localization {
    public partial class Translations {
        
        /// <summary>
        /// The literal "voiceover_task_starred" must match a resource entry name exactly, because
        /// the property name plays no part in the lookup. Renaming the property alone keeps it
        /// working. Changing the literal alone points it at a different entry. If the entry is
        /// absent, whatever GetString yields for a missing name is handed straight to the caller.
        /// For the standard System.Resources.ResourceManager, that value is null.
        /// </summary>
        public static string voiceover_task_starred {
            get {
                // Passing resourceCulture on every call ties all properties in the class to one
                // culture setting. A change made between two reads of the same property can return
                // text in two different languages.
                return ResourceManager.GetString("voiceover_task_starred", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uncompleted and unstarred entries are separate keys from the starred entry above.
        /// The code here does not derive one from the other, so each must exist in the resources on
        /// its own.
        /// </summary>
        public static string voiceover_task_uncompleted {
            get {
                return ResourceManager.GetString("voiceover_task_uncompleted", resourceCulture);
            }
        }
        
        public static string voiceover_task_unselected {
            get {
                return ResourceManager.GetString("voiceover_task_unselected", resourceCulture);
            }
        }
        
        public static string voiceover_task_unstarred {
            get {
                return ResourceManager.GetString("voiceover_task_unstarred", resourceCulture);
            }
        }
        
        public static string voiceover_tutorial {
            get {
                return ResourceManager.GetString("voiceover_tutorial", resourceCulture);
            }
        }
        
        public static string voiceover_whats_new_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_whats_new_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_whats_new_screen_tap_next_button {
            get {
                return ResourceManager.GetString("voiceover_whats_new_screen_tap_next_button", resourceCulture);
            }
        }
        
        /// <summary>
        /// The web_ properties work like the voiceover ones. Each is a single keyed lookup with no
        /// arguments, checks or side effects.
        /// </summary>
        public static string web_enable_touch_styles_alert {
            get {
                return ResourceManager.GetString("web_enable_touch_styles_alert", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text as it is and does no formatting. Any placeholder the
        /// entry holds must be filled by the caller after the read, for example through
        /// string.Format.
        /// </summary>
        public static string web_setting_enable_touch_for_X {
            get {
                return ResourceManager.GetString("web_setting_enable_touch_for_X", resourceCulture);
            }
        }
        
        public static string web_settings_text_refresh_may_be_required {
            get {
                return ResourceManager.GetString("web_settings_text_refresh_may_be_required", resourceCulture);
            }
        }
        
        public static string web_upgrade_ie9_not_supported {
            get {
                return ResourceManager.GetString("web_upgrade_ie9_not_supported", resourceCulture);
            }
        }
        
        public static string web_upgrade_to_chrome {
            get {
                return ResourceManager.GetString("web_upgrade_to_chrome", resourceCulture);
            }
        }
        
        public static string web_upgrade_to_ie10 {
            get {
                return ResourceManager.GetString("web_upgrade_to_ie10", resourceCulture);
            }
        }

        /// <summary>
        /// This is one of two properties whose key differs from its name. The key is "Welcome
        /// Screen", with a space, while the property uses an underscore because C# identifiers
        /// cannot contain spaces. Searching the resources for the property name will not find this
        /// entry.
        /// </summary>
        public static string Welcome_Screen {
            get {
                return ResourceManager.GetString("Welcome Screen", resourceCulture);
            }
        }
        
        /// <summary>
        /// The whatsnew_copy_ and whatsnew_label_ properties are independent lookups, and nothing
        /// here pairs a label with its copy. The sets do not match one for one. The two _mobile
        /// copy keys have no label counterpart, and whatsnew_label_bottom_bar has no copy
        /// counterpart. Code that walks these as pairs has to allow for that.
        /// </summary>
        public static string whatsnew_copy_action_bar {
            get {
                return ResourceManager.GetString("whatsnew_copy_action_bar", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _mobile variant is a separate entry from whatsnew_copy_action_bar. Choosing between
        /// them is left to the caller, since neither getter takes any input.
        /// </summary>
        public static string whatsnew_copy_action_bar_mobile {
            get {
                return ResourceManager.GetString("whatsnew_copy_action_bar_mobile", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_astrid {
            get {
                return ResourceManager.GetString("whatsnew_copy_astrid", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_comments {
            get {
                return ResourceManager.GetString("whatsnew_copy_comments", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_comments_mobile {
            get {
                return ResourceManager.GetString("whatsnew_copy_comments_mobile", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_files {
            get {
                return ResourceManager.GetString("whatsnew_copy_files", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_groupbilling {
            get {
                return ResourceManager.GetString("whatsnew_copy_groupbilling", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_hide_completed {
            get {
                return ResourceManager.GetString("whatsnew_copy_hide_completed", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_improved_sync {
            get {
                return ResourceManager.GetString("whatsnew_copy_improved_sync", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_languages {
            get {
                return ResourceManager.GetString("whatsnew_copy_languages", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_pro_accounts {
            get {
                return ResourceManager.GetString("whatsnew_copy_pro_accounts", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_right_click_menu {
            get {
                return ResourceManager.GetString("whatsnew_copy_right_click_menu", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_search {
            get {
                return ResourceManager.GetString("whatsnew_copy_search", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_tags {
            get {
                return ResourceManager.GetString("whatsnew_copy_tags", resourceCulture);
            }
        }
        
        public static string whatsnew_copy_voice {
            get {
                return ResourceManager.GetString("whatsnew_copy_voice", resourceCulture);
            }
        }
        
        /// <summary>
        /// The label properties mirror the copy properties above in form: one key, the shared
        /// culture, and the raw result returned.
        /// </summary>
        public static string whatsnew_label_action_bar {
            get {
                return ResourceManager.GetString("whatsnew_label_action_bar", resourceCulture);
            }
        }
        
        public static string whatsnew_label_astrid {
            get {
                return ResourceManager.GetString("whatsnew_label_astrid", resourceCulture);
            }
        }
        
        public static string whatsnew_label_bottom_bar {
            get {
                return ResourceManager.GetString("whatsnew_label_bottom_bar", resourceCulture);
            }
        }
        
        public static string whatsnew_label_comments {
            get {
                return ResourceManager.GetString("whatsnew_label_comments", resourceCulture);
            }
        }
        
        public static string whatsnew_label_files {
            get {
                return ResourceManager.GetString("whatsnew_label_files", resourceCulture);
            }
        }
        
        public static string whatsnew_label_groupbilling {
            get {
                return ResourceManager.GetString("whatsnew_label_groupbilling", resourceCulture);
            }
        }
        
        public static string whatsnew_label_hide_completed {
            get {
                return ResourceManager.GetString("whatsnew_label_hide_completed", resourceCulture);
            }
        }
        
        public static string whatsnew_label_improved_sync {
            get {
                return ResourceManager.GetString("whatsnew_label_improved_sync", resourceCulture);
            }
        }
        
        public static string whatsnew_label_languages {
            get {
                return ResourceManager.GetString("whatsnew_label_languages", resourceCulture);
            }
        }
        
        public static string whatsnew_label_pro_accounts {
            get {
                return ResourceManager.GetString("whatsnew_label_pro_accounts", resourceCulture);
            }
        }
        
        public static string whatsnew_label_right_click_menu {
            get {
                return ResourceManager.GetString("whatsnew_label_right_click_menu", resourceCulture);
            }
        }
        
        public static string whatsnew_label_search {
            get {
                return ResourceManager.GetString("whatsnew_label_search", resourceCulture);
            }
        }
        
        public static string whatsnew_label_tags {
            get {
                return ResourceManager.GetString("whatsnew_label_tags", resourceCulture);
            }
        }
        
        public static string whatsnew_label_voice {
            get {
                return ResourceManager.GetString("whatsnew_label_voice", resourceCulture);
            }
        }
        
        /// <summary>
        /// whatsnew_title is a standalone key with no copy or label partner in this group.
        /// </summary>
        public static string whatsnew_title {
            get {
                return ResourceManager.GetString("whatsnew_title", resourceCulture);
            }
        }
        
        public static string widget_default_state_content {
            get {
                return ResourceManager.GetString("widget_default_state_content", resourceCulture);
            }
        }
        
        public static string widget_default_state_title {
            get {
                return ResourceManager.GetString("widget_default_state_title", resourceCulture);
            }
        }
        
        public static string widget_empty_content_message {
            get {
                return ResourceManager.GetString("widget_empty_content_message", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular and plural texts are two distinct entries, widget_more_tasks and
        /// widget_more_tasks_plural. No count is passed in, so the caller must pick the property
        /// that fits its number. For example, it might read this one for 1 and the _plural one for
        /// 3. Any number inside the text must also be inserted by the caller.
        /// </summary>
        public static string widget_more_tasks {
            get {
                return ResourceManager.GetString("widget_more_tasks", resourceCulture);
            }
        }
        
        public static string widget_more_tasks_plural {
            get {
                return ResourceManager.GetString("widget_more_tasks_plural", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short single-word keys like "Window" and "Zoom" are looked up exactly as written. With
        /// the standard ResourceManager, name matching is case-sensitive unless IgnoreCase is set.
        /// </summary>
        public static string Window {
            get {
                return ResourceManager.GetString("Window", resourceCulture);
            }
        }
        
        public static string Wunderlist {
            get {
                return ResourceManager.GetString("Wunderlist", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the Welcome_Screen property, this key has a space where the property name has an
        /// underscore. Renaming either side needs the literal checked against the resource entry.
        /// </summary>
        public static string Wunderlist_Help {
            get {
                return ResourceManager.GetString("Wunderlist Help", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in this part of the class. New keys can be added anywhere in
        /// the partial class, provided each property name is unique across all parts of
        /// Translations.
        /// </summary>
        public static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
    }
}
