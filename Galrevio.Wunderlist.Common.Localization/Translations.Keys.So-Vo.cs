/*
 * Exposes localized interface text as static read-only string properties on the partial class
 * Translations. Every getter passes one fixed string key, together with the shared resourceCulture
 * value, to ResourceManager.GetString and returns the result unchanged. A caller simply reads a
 * property. The getter performs a fresh lookup on that read and keeps nothing between calls, so a
 * change to resourceCulture takes effect on the next read. No getter takes arguments, formats text
 * or picks between variants. Choosing a plural, platform or state variant, and filling any markers
 * in the text, is left to the code that reads these values.
 */
namespace Galrevio.Wunderlist.Common.Localization {
    public partial class Translations {
        
        /// <summary>
        /// The key literal and the property name are separate things. Renaming the property only
        /// affects callers, while editing the quoted key changes which resource entry is fetched.
        /// </summary>
        public static string social_sharing_button_twitter {
            get {
                // No fallback text, trimming or formatting is added here. Whatever the resource
                // lookup yields for this key and culture is exactly what the caller receives.
                return ResourceManager.GetString("social_sharing_button_twitter", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is kept verbatim, including its non-English word. The literal must match the
        /// stored entry character for character, so translating or respelling the key would break
        /// the lookup.
        /// </summary>
        public static string social_sharing_dialog_danke {
            get {
                return ResourceManager.GetString("social_sharing_dialog_danke", resourceCulture);
            }
        }
        
        /// <summary>
        /// The headline key is independent of the heading keys further down. Each is fetched on its
        /// own, so changing one translation leaves the others untouched.
        /// </summary>
        public static string social_sharing_dialog_headline {
            get {
                return ResourceManager.GetString("social_sharing_dialog_headline", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and social_sharing_heading_thanks are two separate entries. Nothing here
        /// switches between them; whichever property is read decides which text appears.
        /// </summary>
        public static string social_sharing_heading {
            get {
                return ResourceManager.GetString("social_sharing_heading", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffixed key is a distinct entry, not a derived form of social_sharing_heading. A
        /// missing translation for one does not borrow text from the other.
        /// </summary>
        public static string social_sharing_heading_thanks {
            get {
                return ResourceManager.GetString("social_sharing_heading_thanks", resourceCulture);
            }
        }

        /// <summary>
        /// Keys in this class mix capitalised words with lower-case snake_case. Copy each literal
        /// exactly as written, casing included, when adding or editing a property.
        /// </summary>
        public static string Speech {
            get {
                return ResourceManager.GetString("Speech", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the property name and the key differ: a C# identifier cannot contain spaces, so the
        /// name uses underscores. For example, Spelling_and_Grammar looks up "Spelling and
        /// Grammar".
        /// </summary>
        public static string Spelling_and_Grammar {
            get {
                // The lookup uses the spaced form. Changing this literal to the underscored
                // property name would point it at a different, likely absent, entry.
                return ResourceManager.GetString("Spelling and Grammar", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same mapping applies: Start_Speaking reads the key "Start Speaking". The underscore
        /// exists only in the identifier.
        /// </summary>
        public static string Start_Speaking {
            get {
                return ResourceManager.GetString("Start Speaking", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Stop Speaking" and "Start Speaking" are separate entries. The getter has no notion of a
        /// current speaking state and returns only this one text.
        /// </summary>
        public static string Stop_Speaking {
            get {
                return ResourceManager.GetString("Stop Speaking", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key equals the property name exactly. Renaming the property without also keeping
        /// this literal unchanged would split the two.
        /// </summary>
        public static string Substitutions {
            get {
                return ResourceManager.GetString("Substitutions", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a short, generic key. Any code that reads Sync gets the same single string,
        /// whatever context it appears in.
        /// </summary>
        public static string Sync {
            get {
                return ResourceManager.GetString("Sync", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the translated text stored under this key. It does not query the
        /// operating system for its actual language.
        /// </summary>
        public static string system_language {
            get {
                return ResourceManager.GetString("system_language", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quit text and the show text on the next property are independent entries. Each
        /// getter fetches only its own key.
        /// </summary>
        public static string systray_quit {
            get {
                return ResourceManager.GetString("systray_quit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The product name in the key is part of the literal and must stay as written for the
        /// lookup to match.
        /// </summary>
        public static string systray_show_wunderlist {
            get {
                return ResourceManager.GetString("systray_show_wunderlist", resourceCulture);
            }
        }
        
        /// <summary>
        /// The identifier Text_Replacement maps to the key "Text Replacement", with a space in
        /// place of the underscore.
        /// </summary>
        public static string Text_Replacement {
            get {
                return ResourceManager.GetString("Text Replacement", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four recorded-audio title keys (clear, play, start/pause, upload) are fetched
        /// independently. Each read returns a single fixed text.
        /// </summary>
        public static string title_clear_recorded_audio {
            get {
                return ResourceManager.GetString("title_clear_recorded_audio", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is looked up on every read. Because no value is stored in this class, a culture
        /// switch is reflected immediately.
        /// </summary>
        public static string title_play_recorded_audio {
            get {
                return ResourceManager.GetString("title_play_recorded_audio", resourceCulture);
            }
        }
        
        /// <summary>
        /// A single key serves start and pause. The getter has no state parameter, so both states
        /// receive the same text from this property.
        /// </summary>
        public static string title_start_pause_recording_audio {
            get {
                return ResourceManager.GetString("title_start_pause_recording_audio", resourceCulture);
            }
        }
        
        /// <summary>
        /// The upload title is a separate entry from the other three audio titles. Editing its
        /// translation affects only this property.
        /// </summary>
        public static string title_upload_recorded_audio {
            get {
                return ResourceManager.GetString("title_upload_recorded_audio", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is identical to the property name, and it is capitalised like the other
        /// menu-style keys around it.
        /// </summary>
        public static string Transformations {
            get {
                return ResourceManager.GetString("Transformations", resourceCulture);
            }
        }
        
        /// <summary>
        /// The desktop and mobile variants of this tutorial text are two keys. This getter reads
        /// only the unsuffixed one and never checks the platform.
        /// </summary>
        public static string tutorial_detail_view_text {
            get {
                return ResourceManager.GetString("tutorial_detail_view_text", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _mobile suffix is simply part of the key. Selecting this property over
        /// tutorial_detail_view_text is entirely up to the reader.
        /// </summary>
        public static string tutorial_detail_view_text_mobile {
            get {
                return ResourceManager.GetString("tutorial_detail_view_text_mobile", resourceCulture);
            }
        }
        
        /// <summary>
        /// The title and text keys for the same tutorial step are separate. A step shows both only
        /// if its caller reads both properties.
        /// </summary>
        public static string tutorial_detail_view_title {
            get {
                return ResourceManager.GetString("tutorial_detail_view_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one fixed lookup with no parameters. The result depends only on the stored entry
        /// and on resourceCulture.
        /// </summary>
        public static string tutorial_feature_pro_title {
            get {
                return ResourceManager.GetString("tutorial_feature_pro_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The go-back text and title pair follows the same pattern as the other tutorial steps:
        /// two keys, two independent reads.
        /// </summary>
        public static string tutorial_go_back_text {
            get {
                return ResourceManager.GetString("tutorial_go_back_text", resourceCulture);
            }
        }
        
        public static string tutorial_go_back_title {
            get {
                return ResourceManager.GetString("tutorial_go_back_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the inbox step's text entry. Its title lives under tutorial_inbox_title and is
        /// fetched by the next property.
        /// </summary>
        public static string tutorial_inbox_text {
            get {
                return ResourceManager.GetString("tutorial_inbox_text", resourceCulture);
            }
        }
        
        public static string tutorial_inbox_title {
            get {
                return ResourceManager.GetString("tutorial_inbox_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The invite-friends text and title are separate entries. Missing either one affects only
        /// the property that reads it.
        /// </summary>
        public static string tutorial_invite_friends_text {
            get {
                return ResourceManager.GetString("tutorial_invite_friends_text", resourceCulture);
            }
        }
        
        public static string tutorial_invite_friends_title {
            get {
                return ResourceManager.GetString("tutorial_invite_friends_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four pro-feature mobile texts (assign, backgrounds, comments, files) each have their
        /// own key. None has an unsuffixed counterpart in this class.
        /// </summary>
        public static string tutorial_pro_feature_assign_text_mobile {
            get {
                return ResourceManager.GetString("tutorial_pro_feature_assign_text_mobile", resourceCulture);
            }
        }
        
        public static string tutorial_pro_feature_backgrounds_text_mobile {
            get {
                return ResourceManager.GetString("tutorial_pro_feature_backgrounds_text_mobile", resourceCulture);
            }
        }
        
        public static string tutorial_pro_feature_comments_text_mobile {
            get {
                return ResourceManager.GetString("tutorial_pro_feature_comments_text_mobile", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the pro-feature mobile keys. It is read the same way, with no
        /// platform check in the getter.
        /// </summary>
        public static string tutorial_pro_feature_files_text_mobile {
            get {
                return ResourceManager.GetString("tutorial_pro_feature_files_text_mobile", resourceCulture);
            }
        }
        
        /// <summary>
        /// The select/move/delete step has separate text and title keys, fetched independently like
        /// every tutorial pair here.
        /// </summary>
        public static string tutorial_select_move_or_delete_text {
            get {
                return ResourceManager.GetString("tutorial_select_move_or_delete_text", resourceCulture);
            }
        }
        
        public static string tutorial_select_move_or_delete_title {
            get {
                return ResourceManager.GetString("tutorial_select_move_or_delete_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The select-tasks text is a separate entry. The getter does not combine it with
        /// tutorial_select_tasks_title.
        /// </summary>
        public static string tutorial_select_tasks_text {
            get {
                return ResourceManager.GetString("tutorial_select_tasks_text", resourceCulture);
            }
        }
        
        public static string tutorial_select_tasks_title {
            get {
                return ResourceManager.GetString("tutorial_select_tasks_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The smart-list text has three keys: unsuffixed, _android and _ios. This getter returns
        /// only the unsuffixed entry.
        /// </summary>
        public static string tutorial_smart_list_text {
            get {
                return ResourceManager.GetString("tutorial_smart_list_text", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Android variant is chosen only by reading this property. Nothing in the getter
        /// detects the platform.
        /// </summary>
        public static string tutorial_smart_list_text_android {
            get {
                return ResourceManager.GetString("tutorial_smart_list_text_android", resourceCulture);
            }
        }
        
        /// <summary>
        /// The iOS variant follows the same rule: a fixed key, read as is, independent of the
        /// Android and unsuffixed texts.
        /// </summary>
        public static string tutorial_smart_list_text_ios {
            get {
                return ResourceManager.GetString("tutorial_smart_list_text_ios", resourceCulture);
            }
        }
        
        public static string tutorial_smart_list_title {
            get {
                return ResourceManager.GetString("tutorial_smart_list_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a single text entry. Any subscription behaviour belongs to whatever code
        /// displays it, not to this getter.
        /// </summary>
        public static string tutorial_welcome_newsletter_subscribe {
            get {
                return ResourceManager.GetString("tutorial_welcome_newsletter_subscribe", resourceCulture);
            }
        }
        
        /// <summary>
        /// The welcome tutorial has text/title pairs for notes, notifications, sharing, subtasks
        /// and user, plus a plain welcome pair. Each entry is its own key.
        /// </summary>
        public static string tutorial_welcome_notes_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_notes_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_notes_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_notes_title", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_notifications_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_notifications_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_notifications_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_notifications_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sharing text here is distinct from the social_sharing_* keys near the top of the
        /// class. They are different entries with no link between them.
        /// </summary>
        public static string tutorial_welcome_sharing_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_sharing_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_sharing_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_sharing_title", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_subtasks_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_subtasks_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_subtasks_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_subtasks_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain welcome text is a separate key from the suffixed welcome_* entries. It is not
        /// assembled from them.
        /// </summary>
        public static string tutorial_welcome_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The user-step text and title close the tutorial group. Both use the same direct lookup.
        /// </summary>
        public static string tutorial_welcome_user_text {
            get {
                return ResourceManager.GetString("tutorial_welcome_user_text", resourceCulture);
            }
        }
        
        public static string tutorial_welcome_user_title {
            get {
                return ResourceManager.GetString("tutorial_welcome_user_title", resourceCulture);
            }
        }
        
        /// <summary>
        /// This text is fetched fresh on every read like the rest. Nothing limits its length or
        /// alters its content here.
        /// </summary>
        public static string twitter_sharing_placeholder {
            get {
                return ResourceManager.GetString("twitter_sharing_placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key matches the identifier exactly. A single shared entry serves every caller that
        /// reads Undo.
        /// </summary>
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The upload-file group has five distinct keys with similar wording. Each property is tied
        /// to exactly one of them, so swapping literals would silently show the wrong message.
        /// </summary>
        public static string upload_file_not_synced_yet {
            get {
                return ResourceManager.GetString("upload_file_not_synced_yet", resourceCulture);
            }
        }
        
        public static string upload_file_task_needs_to_be_synced {
            get {
                return ResourceManager.GetString("upload_file_task_needs_to_be_synced", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _mobile and _X forms of this message are separate entries. Reading this property
        /// never yields their text.
        /// </summary>
        public static string upload_file_was_not_synced_yet {
            get {
                return ResourceManager.GetString("upload_file_was_not_synced_yet", resourceCulture);
            }
        }
        
        public static string upload_file_was_not_synced_yet_mobile {
            get {
                return ResourceManager.GetString("upload_file_was_not_synced_yet_mobile", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter takes no arguments and formats nothing. The stored text is returned exactly
        /// as the resource lookup gives it.
        /// </summary>
        public static string upload_file_was_not_synced_yet_X {
            get {
                return ResourceManager.GetString("upload_file_was_not_synced_yet_X", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every userbar entry (settings, background, sync status, preferences, update, user name,
        /// unsynced counts) is a plain fixed-key lookup with no state of its own.
        /// </summary>
        public static string userbar_account_settings {
            get {
                return ResourceManager.GetString("userbar_account_settings", resourceCulture);
            }
        }
        
        public static string userbar_change_background {
            get {
                return ResourceManager.GetString("userbar_change_background", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last-synced text is returned raw. Inserting any time value into it is not done in
        /// this getter.
        /// </summary>
        public static string userbar_last_synced_X {
            get {
                return ResourceManager.GetString("userbar_last_synced_X", resourceCulture);
            }
        }
        
        /// <summary>
        /// The never-synced and last-synced texts are separate keys. Deciding which one applies
        /// happens outside this property.
        /// </summary>
        public static string userbar_never_synced {
            get {
                return ResourceManager.GetString("userbar_never_synced", resourceCulture);
            }
        }
        
        public static string userbar_no_internet_connection {
            get {
                return ResourceManager.GetString("userbar_no_internet_connection", resourceCulture);
            }
        }
        
        public static string userbar_preferences {
            get {
                return ResourceManager.GetString("userbar_preferences", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter knows nothing of actual sync activity. It only returns the text stored for
        /// this key.
        /// </summary>
        public static string userbar_sync_in_progress {
            get {
                return ResourceManager.GetString("userbar_sync_in_progress", resourceCulture);
            }
        }
        
        public static string userbar_update_wunderlist {
            get {
                return ResourceManager.GetString("userbar_update_wunderlist", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text for the unregistered mode is a normal resource entry, fetched like the others, with
        /// no account check.
        /// </summary>
        public static string userbar_user_name_for_unregistered_mode {
            get {
                return ResourceManager.GetString("userbar_user_name_for_unregistered_mode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the singular form only. The getter does not look at any count, so callers must
        /// choose between this property and the _plural one.
        /// </summary>
        public static string userbar_X_unsynced_item {
            get {
                return ResourceManager.GetString("userbar_X_unsynced_item", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural entry is its own key. Its text is not derived from the singular one in this
        /// class.
        /// </summary>
        public static string userbar_X_unsynced_item_plural {
            get {
                return ResourceManager.GetString("userbar_X_unsynced_item_plural", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is raw text under its key. Building an actual file name from it is not done here.
        /// </summary>
        public static string video_file_name_format_X {
            get {
                return ResourceManager.GetString("video_file_name_format_X", resourceCulture);
            }
        }
        
        /// <summary>
        /// The voiceover_* keys follow from here to the end of the class. Many come in _label/_hint
        /// pairs, each pair being two independent lookups.
        /// </summary>
        public static string voiceover_add_file_camera_button {
            get {
                return ResourceManager.GetString("voiceover_add_file_camera_button", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_camera_button_hint {
            get {
                return ResourceManager.GetString("voiceover_add_file_camera_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_cancel_button_hint {
            get {
                return ResourceManager.GetString("voiceover_add_file_cancel_button_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The dismissed and shown entries are separate keys. This getter returns only the
        /// dismissed text and tracks no visibility state.
        /// </summary>
        public static string voiceover_add_file_dismissed {
            get {
                return ResourceManager.GetString("voiceover_add_file_dismissed", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_library_button {
            get {
                return ResourceManager.GetString("voiceover_add_file_library_button", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_library_button_hint {
            get {
                return ResourceManager.GetString("voiceover_add_file_library_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_shown {
            get {
                return ResourceManager.GetString("voiceover_add_file_shown", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_voicenote_button {
            get {
                return ResourceManager.GetString("voiceover_add_file_voicenote_button", resourceCulture);
            }
        }
        
        public static string voiceover_add_file_voicenote_button_hint {
            get {
                return ResourceManager.GetString("voiceover_add_file_voicenote_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_alert_popover {
            get {
                return ResourceManager.GetString("voiceover_alert_popover", resourceCulture);
            }
        }
        
        /// <summary>
        /// The alert_X and alert_X_X keys are distinct entries, not one string reused. Each
        /// property returns its own stored text unformatted.
        /// </summary>
        public static string voiceover_alert_X {
            get {
                return ResourceManager.GetString("voiceover_alert_X", resourceCulture);
            }
        }
        
        public static string voiceover_alert_X_X {
            get {
                return ResourceManager.GetString("voiceover_alert_X_X", resourceCulture);
            }
        }
        
        public static string voiceover_avatar_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_avatar_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_background_button_hint {
            get {
                return ResourceManager.GetString("voiceover_background_button_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _X part is part of the key literal. No value is substituted by this getter.
        /// </summary>
        public static string voiceover_background_button_X_label {
            get {
                return ResourceManager.GetString("voiceover_background_button_X_label", resourceCulture);
            }
        }
        
        public static string voiceover_background_current_background {
            get {
                return ResourceManager.GetString("voiceover_background_current_background", resourceCulture);
            }
        }
        
        public static string voiceover_button_back_to_walkthrough {
            get {
                return ResourceManager.GetString("voiceover_button_back_to_walkthrough", resourceCulture);
            }
        }
        
        public static string voiceover_button_back_to_walkthrough_hint {
            get {
                return ResourceManager.GetString("voiceover_button_back_to_walkthrough_hint", resourceCulture);
            }
        }
        
        public static string voiceover_button_log_in_hint {
            get {
                return ResourceManager.GetString("voiceover_button_log_in_hint", resourceCulture);
            }
        }
        
        public static string voiceover_button_sign_up_hint {
            get {
                return ResourceManager.GetString("voiceover_button_sign_up_hint", resourceCulture);
            }
        }
        
        public static string voiceover_button_try_wunderlist_hint {
            get {
                return ResourceManager.GetString("voiceover_button_try_wunderlist_hint", resourceCulture);
            }
        }
        
        public static string voiceover_buy_subscription______ {
            get {
                // The '%' and '@' characters travel to the lookup untouched. Changing this literal
                // to match the property name would break the lookup.
                return ResourceManager.GetString("voiceover_buy_subscription_%@_%@", resourceCulture);
            }
        }
        
        public static string voiceover_completed_items_hide_announcement {
            get {
                return ResourceManager.GetString("voiceover_completed_items_hide_announcement", resourceCulture);
            }
        }
        
        public static string voiceover_completed_items_hide_hint {
            get {
                return ResourceManager.GetString("voiceover_completed_items_hide_hint", resourceCulture);
            }
        }
        
        public static string voiceover_completed_items_show_announcement {
            get {
                return ResourceManager.GetString("voiceover_completed_items_show_announcement", resourceCulture);
            }
        }
        
        public static string voiceover_completed_items_show_hint {
            get {
                return ResourceManager.GetString("voiceover_completed_items_show_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The checkmark button has hint and label keys, with separate subtask versions below. That
        /// makes four entries, each fetched by its own property.
        /// </summary>
        public static string voiceover_detail_view_checkmark_button_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_checkmark_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_checkmark_button_label {
            get {
                return ResourceManager.GetString("voiceover_detail_view_checkmark_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_checkmark_subtask_button_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_checkmark_subtask_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_checkmark_subtask_button_label {
            get {
                return ResourceManager.GetString("voiceover_detail_view_checkmark_subtask_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_collapse_button_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_collapse_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_collapse_button_label {
            get {
                return ResourceManager.GetString("voiceover_detail_view_collapse_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_delete_button_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_delete_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_delete_button_label {
            get {
                return ResourceManager.GetString("voiceover_detail_view_delete_button_label", resourceCulture);
            }
        }
        
        /// <summary>
        /// The due-date, recurrence and reminder cell hints are separate keys. None of them depends
        /// on the task's actual data.
        /// </summary>
        public static string voiceover_detail_view_due_date_cell_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_due_date_cell_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_note_button {
            get {
                return ResourceManager.GetString("voiceover_detail_view_note_button", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_recurrence_cell_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_recurrence_cell_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_reminder_cell_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_reminder_cell_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_starred_button_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_starred_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_starred_button_label {
            get {
                return ResourceManager.GetString("voiceover_detail_view_starred_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_subtask_add_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_subtask_add_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_subtask_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_subtask_hint", resourceCulture);
            }
        }
        
        public static string voiceover_detail_view_title_hint {
            get {
                return ResourceManager.GetString("voiceover_detail_view_title_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The pro-feature and general tutorial dismiss hints are different entries, even though
        /// their wording overlaps.
        /// </summary>
        public static string voiceover_dismiss_pro_feature_tutorial_hint {
            get {
                return ResourceManager.GetString("voiceover_dismiss_pro_feature_tutorial_hint", resourceCulture);
            }
        }
        
        public static string voiceover_dismiss_tutorial_hint {
            get {
                return ResourceManager.GetString("voiceover_dismiss_tutorial_hint", resourceCulture);
            }
        }
        
        public static string voiceover_done_list_editing_button_hint {
            get {
                return ResourceManager.GetString("voiceover_done_list_editing_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_edit_list_button_hint {
            get {
                return ResourceManager.GetString("voiceover_edit_list_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_email_list {
            get {
                return ResourceManager.GetString("voiceover_email_list", resourceCulture);
            }
        }
        
        public static string voiceover_email_list_hint {
            get {
                return ResourceManager.GetString("voiceover_email_list_hint", resourceCulture);
            }
        }
        
        public static string voiceover_facebook_connect_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_facebook_connect_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_for_task {
            get {
                return ResourceManager.GetString("voiceover_for_task", resourceCulture);
            }
        }
        
        public static string voiceover_forgot_password_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_forgot_password_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_item_added {
            get {
                return ResourceManager.GetString("voiceover_item_added", resourceCulture);
            }
        }
        
        public static string voiceover_item_deleted {
            get {
                return ResourceManager.GetString("voiceover_item_deleted", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural key is its own entry. Counting deleted items and choosing between this
        /// property and voiceover_item_deleted is not done here.
        /// </summary>
        public static string voiceover_item_deleted_plural {
            get {
                return ResourceManager.GetString("voiceover_item_deleted_plural", resourceCulture);
            }
        }
        
        public static string voiceover_item_detail_view_hint {
            get {
                return ResourceManager.GetString("voiceover_item_detail_view_hint", resourceCulture);
            }
        }
        
        public static string voiceover_item_moved {
            get {
                return ResourceManager.GetString("voiceover_item_moved", resourceCulture);
            }
        }
        
        /// <summary>
        /// The moved-items pair mirrors the deleted pair: singular and _plural keys, with no count
        /// logic in the getters.
        /// </summary>
        public static string voiceover_item_moved_plural {
            get {
                return ResourceManager.GetString("voiceover_item_moved_plural", resourceCulture);
            }
        }
        
        public static string voiceover_items_actions_button_hint {
            get {
                return ResourceManager.GetString("voiceover_items_actions_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_items_actions_button_label {
            get {
                return ResourceManager.GetString("voiceover_items_actions_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_items_done_button_hint {
            get {
                return ResourceManager.GetString("voiceover_items_done_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_items_edit_button_hint {
            get {
                return ResourceManager.GetString("voiceover_items_edit_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_items_selection_hint {
            get {
                return ResourceManager.GetString("voiceover_items_selection_hint", resourceCulture);
            }
        }
        
        public static string voiceover_items_selection_label {
            get {
                return ResourceManager.GetString("voiceover_items_selection_label", resourceCulture);
            }
        }
        
        public static string voiceover_items_sidebar_button_hint {
            get {
                return ResourceManager.GetString("voiceover_items_sidebar_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_items_sidebar_button_label {
            get {
                return ResourceManager.GetString("voiceover_items_sidebar_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_label_reset_password_hint {
            get {
                return ResourceManager.GetString("voiceover_label_reset_password_hint", resourceCulture);
            }
        }
        
        public static string voiceover_layerednav_partial_button_hint {
            get {
                return ResourceManager.GetString("voiceover_layerednav_partial_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_layerednav_partial_button_label {
            get {
                return ResourceManager.GetString("voiceover_layerednav_partial_button_label", resourceCulture);
            }
        }
        
        /// <summary>
        /// The list added, deleted, editing-started, editing-finished and left announcements are
        /// all separate keys, each returned as stored.
        /// </summary>
        public static string voiceover_list_added {
            get {
                return ResourceManager.GetString("voiceover_list_added", resourceCulture);
            }
        }
        
        public static string voiceover_list_deleted {
            get {
                return ResourceManager.GetString("voiceover_list_deleted", resourceCulture);
            }
        }
        
        public static string voiceover_list_editing_finished {
            get {
                return ResourceManager.GetString("voiceover_list_editing_finished", resourceCulture);
            }
        }
        
        public static string voiceover_list_editing_started {
            get {
                return ResourceManager.GetString("voiceover_list_editing_started", resourceCulture);
            }
        }
        
        public static string voiceover_list_left {
            get {
                return ResourceManager.GetString("voiceover_list_left", resourceCulture);
            }
        }
        
        /// <summary>
        /// The login and signup field hints use different keys, so a change to a login hint does
        /// not alter the signup hints.
        /// </summary>
        public static string voiceover_login_label_email_hint {
            get {
                return ResourceManager.GetString("voiceover_login_label_email_hint", resourceCulture);
            }
        }
        
        public static string voiceover_login_label_password_hint {
            get {
                return ResourceManager.GetString("voiceover_login_label_password_hint", resourceCulture);
            }
        }
        
        public static string voiceover_login_photo_hint {
            get {
                return ResourceManager.GetString("voiceover_login_photo_hint", resourceCulture);
            }
        }
        
        public static string voiceover_login_photo_label {
            get {
                return ResourceManager.GetString("voiceover_login_photo_label", resourceCulture);
            }
        }
        
        public static string voiceover_login_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_login_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_name_and_image_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_name_and_image_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_notification_bar_hint {
            get {
                return ResourceManager.GetString("voiceover_notification_bar_hint", resourceCulture);
            }
        }
        
        public static string voiceover_opens_benefit_screen {
            get {
                return ResourceManager.GetString("voiceover_opens_benefit_screen", resourceCulture);
            }
        }
        
        public static string voiceover_select_list_to_move_tasks {
            get {
                return ResourceManager.GetString("voiceover_select_list_to_move_tasks", resourceCulture);
            }
        }
        
        public static string voiceover_share_list {
            get {
                return ResourceManager.GetString("voiceover_share_list", resourceCulture);
            }
        }
        
        public static string voiceover_share_list_hint {
            get {
                return ResourceManager.GetString("voiceover_share_list_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sharing_invite_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sharing_invite_button_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sharing invite, invited and remove buttons each have a hint key and an _X_label key,
        /// making six independent lookups.
        /// </summary>
        public static string voiceover_sharing_invite_button_X_label {
            get {
                return ResourceManager.GetString("voiceover_sharing_invite_button_X_label", resourceCulture);
            }
        }
        
        public static string voiceover_sharing_invited_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sharing_invited_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sharing_invited_button_X_label {
            get {
                return ResourceManager.GetString("voiceover_sharing_invited_button_X_label", resourceCulture);
            }
        }
        
        public static string voiceover_sharing_remove_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sharing_remove_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sharing_remove_button_X_label {
            get {
                return ResourceManager.GetString("voiceover_sharing_remove_button_X_label", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_add_list {
            get {
                return ResourceManager.GetString("voiceover_sidebar_add_list", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_add_list_open_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_add_list_open_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_avatar_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_avatar_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_avatar_button_label_X {
            get {
                return ResourceManager.GetString("voiceover_sidebar_avatar_button_label_X", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_done_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_done_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_edit_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_edit_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_list {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list", resourceCulture);
            }
        }
        
        /// <summary>
        /// The confirm-delete and confirm-leave hints are separate entries. This getter applies no
        /// argument to the _X marker.
        /// </summary>
        public static string voiceover_sidebar_list_confirm_delete_button_hint_X {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list_confirm_delete_button_hint_X", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_list_confirm_leave_button_hint_X {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list_confirm_leave_button_hint_X", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_list_delete_button_label_X {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list_delete_button_label_X", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_list_open_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list_open_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_list_X_items {
            get {
                return ResourceManager.GetString("voiceover_sidebar_list_X_items", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three keys cover the notifications value: _0_value, _X_value and _X_value_plural.
        /// Choosing among them by count is left to the reader of these properties.
        /// </summary>
        public static string voiceover_sidebar_notifications_button_0_value {
            get {
                return ResourceManager.GetString("voiceover_sidebar_notifications_button_0_value", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_notifications_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_notifications_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_notifications_button_label {
            get {
                return ResourceManager.GetString("voiceover_sidebar_notifications_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_notifications_button_X_value {
            get {
                return ResourceManager.GetString("voiceover_sidebar_notifications_button_X_value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plural notifications value is its own entry, fetched with the same key-and-culture
        /// lookup as the rest.
        /// </summary>
        public static string voiceover_sidebar_notifications_button_X_value_plural {
            get {
                return ResourceManager.GetString("voiceover_sidebar_notifications_button_X_value_plural", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_select_list {
            get {
                return ResourceManager.GetString("voiceover_sidebar_select_list", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_smart_list {
            get {
                return ResourceManager.GetString("voiceover_sidebar_smart_list", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_smart_list_button_Xname_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_smart_list_button_Xname_hint", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key carries two name markers, Xname and Xvalue, as literal text. The getter returns
        /// the string without filling either one.
        /// </summary>
        public static string voiceover_sidebar_smart_list_button_Xname_Xvalue_value {
            get {
                return ResourceManager.GetString("voiceover_sidebar_smart_list_button_Xname_Xvalue_value", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_wunderlist_button_hint {
            get {
                return ResourceManager.GetString("voiceover_sidebar_wunderlist_button_hint", resourceCulture);
            }
        }
        
        public static string voiceover_sidebar_wunderlist_button_label {
            get {
                return ResourceManager.GetString("voiceover_sidebar_wunderlist_button_label", resourceCulture);
            }
        }
        
        public static string voiceover_signup_label_email_hint {
            get {
                return ResourceManager.GetString("voiceover_signup_label_email_hint", resourceCulture);
            }
        }
        
        public static string voiceover_signup_label_name_hint {
            get {
                return ResourceManager.GetString("voiceover_signup_label_name_hint", resourceCulture);
            }
        }
        
        public static string voiceover_signup_label_password_hint {
            get {
                return ResourceManager.GetString("voiceover_signup_label_password_hint", resourceCulture);
            }
        }
        
        public static string voiceover_signup_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_signup_screen_shown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The sort-list label and its hint are two entries, like the email and share list pairs
        /// above.
        /// </summary>
        public static string voiceover_sort_list {
            get {
                return ResourceManager.GetString("voiceover_sort_list", resourceCulture);
            }
        }
        
        public static string voiceover_sort_list_hint {
            get {
                return ResourceManager.GetString("voiceover_sort_list_hint", resourceCulture);
            }
        }
        
        public static string voiceover_subscribe_to_newsletter_screen_shown {
            get {
                return ResourceManager.GetString("voiceover_subscribe_to_newsletter_screen_shown", resourceCulture);
            }
        }
        
        public static string voiceover_subtask_added {
            get {
                return ResourceManager.GetString("voiceover_subtask_added", resourceCulture);
            }
        }
        
        public static string voiceover_subtask_deleted {
            get {
                return ResourceManager.GetString("voiceover_subtask_deleted", resourceCulture);
            }
        }
        
        /// <summary>
        /// The disabled and enabled switch values are two keys. The getter never reads a switch's
        /// real state.
        /// </summary>
        public static string voiceover_switch_disabled_value {
            get {
                return ResourceManager.GetString("voiceover_switch_disabled_value", resourceCulture);
            }
        }
        
        public static string voiceover_switch_enabled_value {
            get {
                return ResourceManager.GetString("voiceover_switch_enabled_value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The completed announcement is a fixed entry. Nothing here checks whether a task is
        /// actually completed.
        /// </summary>
        public static string voiceover_task_completed {
            get {
                return ResourceManager.GetString("voiceover_task_completed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry follows the same pattern as every other property: one literal key, the
        /// shared culture, and a direct return.
        /// </summary>
        public static string voiceover_task_selected {
            get {
                return ResourceManager.GetString("voiceover_task_selected", resourceCulture);
            }
        }
    }
}
