/*
 * Stores the user's keyboard shortcut bindings as a list of command, key and modifier triples, and
 * maps each command to a localized label. The list is created lazily on first read, so callers see
 * null only right after null is assigned and before the next read. Update and the indexer edit the
 * first entry for a command in place, copying only Key and Modifier, while Add appends without
 * checking for an existing entry. GetDisplayString is the display side and does not depend on the
 * stored bindings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    using System.Linq;
    using Galrevio.Wunderlist.Common.Localization;

    public class Shortcuts
    {
        /// <summary>
        /// The commands a shortcut can be bound to; each value has its own label in
        /// GetDisplayString.
        /// </summary>
        public enum Command
        {
            AddList,
            AddTask,
            ToggleDone,
            ToggleStar,
            FocusSearch,
            OpenPreferences,
            EmailList,
            OpenActivityCenter,
            OpenInbox,
            OpenStarred,
            OpenToday,
            OpenWeek,
            OpenAll,
            OpenDone,
            OpenAssignedToMe,
            OpenConversations,
            ManualSync,
            NormalView,
            CollapsedView,
            MinifiedView
        }

        private List<Shortcut> _gestures;

        public List<Shortcut> Gestures
        {
            // Created on first read; assigning null resets it so the next read creates an empty
            // list again.
            get { return _gestures ?? (_gestures = new List<Shortcut>()); }
            set { _gestures = value; }
        }

        /// <summary>
        /// Duplicates are not checked, so a second entry for the same command is ignored by Update
        /// and the indexer, which act on the first match.
        /// </summary>
        public void Add(Shortcut shortcut)
        {
            this.Gestures.Add(shortcut);
        }

        public void Update(Shortcut shortcut)
        {
            // Updates the existing binding in place, so references already held to that Shortcut
            // object see the new key; only when no entry has the command is the argument itself
            // appended.
            var toChange = this.Gestures.FirstOrDefault(s => s.Command == shortcut.Command);
            if (toChange != null)
            {
                toChange.Key = shortcut.Key;
                toChange.Modifier = shortcut.Modifier;
                return;
            }

            this.Add(shortcut);
        }

        public Shortcut this[Command command]
        {
            get { return At(command); }
            set
            {
                // At uses First, so both get and set throw InvalidOperationException when no
                // binding exists for the command; unlike Update, the setter never adds one.
                var toChange = At(command);
                toChange.Key = value.Key;
                toChange.Modifier = value.Modifier;
            }
        }

        private Shortcut At(Command command)
        {
            return this.Gestures.First(g => g.Command == command);
        }

        public class Shortcut
        {
            public Shortcut()
            {
            }

            public Shortcut(Command command, int key, int modifier)
            {
                Command = command;
                Key = key;
                Modifier = modifier;
            }

            public Command Command { get; set; }
            public int Key { get; set; }
            public int Modifier { get; set; }
        }
    }

    public static class ShortcutsCommandExtensions
    {
        public static string GetDisplayString(this Shortcuts.Command command)
        {
            switch (command)
            {
                case Shortcuts.Command.AddList:
                    return Translations.Add_New_List;
                case Shortcuts.Command.AddTask:
                    return Translations.Add_New_Item;
                case Shortcuts.Command.ToggleDone:
                    return Translations.settings_shortcuts_mark_done;
                case Shortcuts.Command.ToggleStar:
                    return Translations.settings_shortcuts_mark_starred;
                case Shortcuts.Command.FocusSearch:
                    return Translations.settings_shortcuts_open_search;
                case Shortcuts.Command.OpenPreferences:
                    return Translations.settings_shortcuts_open_preferences;
                case Shortcuts.Command.EmailList:
                    return Translations.button_email_list;
                case Shortcuts.Command.OpenActivityCenter:
                    return Translations.settings_shortcuts_show_notifications; 
                case Shortcuts.Command.OpenInbox:
                    return Translations.settings_shortcuts_open_inbox;
                case Shortcuts.Command.OpenStarred:
                    return Translations.settings_shortcuts_open_starred_smart_list;
                case Shortcuts.Command.OpenToday:
                    return Translations.settings_shortcuts_open_today_smart_list;
                case Shortcuts.Command.OpenWeek:
                    return Translations.settings_shortcuts_open_week_smart_list;
                case Shortcuts.Command.OpenAll:
                    return Translations.settings_shortcuts_open_all_smart_list;
                case Shortcuts.Command.OpenDone:
                    return Translations.settings_shortcuts_open_done_smart_list;
                case Shortcuts.Command.OpenAssignedToMe:
                    return Translations.settings_shortcuts_open_assigned_smart_list;
                case Shortcuts.Command.OpenConversations:
                    return Translations.settings_shortcuts_open_conversations_smart_list;
                case Shortcuts.Command.ManualSync:
                    return Translations.settings_shortcuts_manual_sync;
                case Shortcuts.Command.NormalView:
                    return Translations.settings_shortcuts_normal_view;
                case Shortcuts.Command.CollapsedView:
                    return Translations.settings_shortcuts_collapsed_view;
                case Shortcuts.Command.MinifiedView:
                    return Translations.settings_shortcuts_minified_view;
            }

            // Reached only for values outside the declared members, such as an integer cast to the
            // enum, which are shown as their numeric text.
            return command.ToString();
        }
    }
}
