/*
 * Collects the relative API endpoint paths as string constants, grouped as me/ paths first and
 * then single-segment paths.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    /// <summary>
    /// These are const fields, so their values are copied into calling assemblies at compile time,
    /// and changing one requires recompiling those callers.
    /// </summary>
    public static class Endpoints
    { 
        public const String Login = "login";
        /// <summary>
        /// No path has a leading or trailing slash, so any code joining one to a base address must
        /// add the separator itself.
        /// </summary>
        public const String MeLists = "me/lists";
        public const String MeTasks = "me/tasks";
        public const String MeFriends = "me/friends";
        public const String MeShares = "me/shares";
        public const String MeServices = "me/services";
        public const String MeReminders = "me/reminders";
        public const String MeSettings = "me/settings";
        public const String MeEvents = "me/events";
        public const String MeNewsletter = "me/newsletter";
        /// <summary>
        /// From here on each path is one segment without the me/ prefix.
        /// </summary>
        public const String Tasks = "tasks";
        public const String Inbox = "inbox";
        public const String Signup = "signup";
        public const String Me = "me";
        public const String Subtasks = "subtasks";
        public const String Shares = "shares";
        public const String Reminders = "reminders";
        public const String Batch = "batch";
        public const String ForgotPassword = "forgotpassword";
        public const String ResendConfirmation = "resendconfirmation";
        public const String Files = "files";
    }
}
