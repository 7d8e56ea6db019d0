/*
 * Exposes a refreshable collection of Friend contacts, a flag for Outlook availability, and a
 * change event. Here Task means the threading task type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IContactsService
    {
        bool HasOutlook { get; }
        Task Refresh();
        IEnumerable<Friend> Contacts { get; }
        event EventHandler ContactsChanged;
    }
}
