/*
 * Reads Outlook contacts that have an email address into a list of Friend entries, saving each
 * contact's picture as a JPEG in the app data folder when one can be saved. Refresh clears the
 * list and fills it again on a background task. Callers read a locked snapshot through Contacts
 * and learn the fetch is done through ContactsChanged, which fires on that task's thread after all
 * contacts are added.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Wunder.OfficeWrapper;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using static Galrevio.Wunderlist.Business.Entities.Provider;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Data.LocalStorage;
using Task = System.Threading.Tasks.Task;

#endregion

namespace Galrevio.Wunderlist.Business
{
    public sealed class ContactsService : IContactsService
    {
        private readonly string _avatarFolder;
        private readonly List<Friend> _contacts = new List<Friend>();
        private OutlookContacts _outlook;
        private Task _task;

        public ContactsService(IDataContext dataContext)
        {
            _avatarFolder = dataContext.GetDataFolder();
        }

        #region IContactsService Members

        public event EventHandler ContactsChanged;

        public IEnumerable<Friend> Contacts
        {
            // A copy taken under the lock, so a running fetch does not change it while it is read.
            get { lock (_contacts) return _contacts.ToArray(); }
        }

        public bool HasOutlook
        {
            get { return Outlook.IsAvailable; }
        }

        public Task Refresh()
        {
            // A call made while a fetch is still running returns that same task instead of
            // starting a second one.
            if (_task == null || IsFinished(_task))
            {
                // The list is cleared before the fetch starts, so Contacts can show an empty or
                // partial list until ContactsChanged fires.
                lock (_contacts) _contacts.Clear();
                _task = Task.Factory.StartNew(FetchContacts).LogErrors();
            }
            return _task;
        }

        #endregion

        private OutlookContacts Outlook
        {
            // Created on first use, by HasOutlook or the first fetch, and kept for the service's
            // lifetime.
            get { return _outlook ?? (_outlook = new OutlookContacts()); }
        }

        private void FetchContacts()
        {
            foreach (Contact contact in Outlook.GetContacts())
            {
                // A contact without an email cannot become a Friend, so it is skipped.
                if (string.IsNullOrEmpty(contact.Email))
                {
                    continue;
                }
                var wunderContact = new Friend(contact.Name, contact.Email, ProviderType.Outlook);

                // The file is named after the contact's Id, so each refresh writes a given
                // contact's picture to the same path.
                var avatarFile = string.Format("{0}.jpg", contact.Id);
                var avatarUri = Path.Combine(_avatarFolder, avatarFile);
                if (contact.TrySavePicture(avatarUri))
                {
                    // Left unset when no picture could be saved.
                    wunderContact.AvatarUri = avatarUri;
                }

                lock (_contacts) _contacts.Add(wunderContact);
            }
            if (ContactsChanged != null)
            {
                ContactsChanged(this, EventArgs.Empty);
            }
        }

        private static bool IsFinished(Task task)
        {
            return task.IsCompleted || task.IsCanceled || task.IsFaulted;
        }
    }
}
