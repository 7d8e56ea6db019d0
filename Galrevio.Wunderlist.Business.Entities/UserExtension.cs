/*
 * Returns a User to an empty signed-out state and commits whatever the reset left in its journal.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
 public static class UserExtension
    {
     public static void Reset(this User user)
     {
         user.RemoteID = null;
         user.Email = string.Empty;
         user.AvatarUri = string.Empty;
         // Clearing here drops the email entry just recorded; the name entry added below is
         // committed by CleanJournal.
         user.Journal.Changes.Clear();
         user.Name = string.Empty;
         user.AuthToken = string.Empty;
         user.SetSubscription(null);
         user.RealtimeChannel = string.Empty;
         CleanJournal(user);
     }

     private static void CleanJournal(User user)
     {
         // Passes every change the journal reports as unsynced to CommitSync.
         user.Journal.CommitSync(user.Journal.UnsyncedChanges());
     }

    }
}
