/*
 * Key-value store of user settings with object values, so strings, booleans and nulls sit side by
 * side; Reset fills in a default for each known key, including the language, date format,
 * shortcuts and background.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Settings : Dictionary<string, object>
    {
        public Settings()
        {
        }

        /// <summary>
        /// Copies the entries of other; a null dictionary makes the base constructor throw.
        /// </summary>
        public Settings(IDictionary<string, object> other)
            : base(other)
        {
        }

        /// <summary>
        /// Dictionary.Add throws on an existing key, so call Reset only on an instance that lacks
        /// these keys, such as one from the parameterless constructor.
        /// </summary>
        public void Reset()
        {
            Add("language", "en_EN");
            Add("date_format", "DD.MM.YYYY");
            Add("enable_natural_date_recognition", true);
            // Null values are stored as real entries, so these keys exist even without a value.
            Add("start_day", null);
            Add("timezone", null);
            Add("new_task_location", "top");
            Add("confirm_edit_list", true);
            Add("confirm_delete_task", true);
            Add("inbox_name", "Inbox");
            Add("shortcut_delete", "CTRL + BACKSPACE");
            Add("shortcut_add_new_list", "CTRL + L");
            Add("shortcut_goto_inbox", "CTRL + I");
            Add("shortcut_navigate_lists", "Arrow Keys");
            Add("shortcut_add_new_task", "CTRL + N");
            Add("shortcut_navigate_tasks", "Arrow Keys");
            Add("shortcut_mark_task_done", "CTRL + D");
            Add("shortcut_mark_task_starred", "CTRL + S");
            Add("shortcut_goto_search", "CTRL + F");
            Add("shortcut_goto_filter_all", "CTRL + 1");
            Add("shortcut_goto_filter_today", "CTRL + 2");
            Add("shortcut_goto_filter_starred", "CTRL + 3");
            Add("shortcut_goto_filter_done", "CTRL + 4");
            Add("shortcut_goto_preferences", "CTRL + P");
            Add("shortcut_select_all_tasks", "CTRL + A");
            Add("shortcut_copy_tasks", "CTRL + C");
            Add("shortcut_cut_tasks", "CTRL + X");
            Add("shortcut_paste_tasks", "CTRL + V");
            Add("background", "one");
        }
    }
}
