/*
 * Invites one or several providers to a list, accepts shares by id, removes members or leaves a
 * list, and checks existing invitations. Task here is the threading task type, and removal pairs a
 * CanRemoveMember check with RemoveMemberAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISharingService
    {
        Task InviteAsync(TaskList list, Provider provider, string name = "");
        Task InviteAsync(TaskList list, IList<Provider> providers, string name = "");
        Task AcceptAsync(string shareId);
        bool CanRemoveMember(TaskList list, Membership member);
        Task RemoveMemberAsync(TaskList list, Membership member);
        Task LeaveAync(TaskList list);
        bool IsAlreadyInvited(Friend friend, TaskList list);
    }
}
