/*
 * Seeds the workspace with five default lists, each keyed by a fixed identifier and titled from
 * the names provider. PopulateWorkspace first checks for any existing prepopulated list, so once
 * seeding has happened, further calls add nothing.
 */
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    public class Prepopulator :  IPrepopulator
    {
        private readonly PrePopulatedListNamesProvider _names;
        private readonly Workspace _workspace;

        public Prepopulator(PrePopulatedListNamesProvider names, IWorkspaceProvider workspace)
        {
            _names = names;
            _workspace = workspace.Workspace;
        }

        public void PopulateWorkspace()
        {
            if(!AlreadyPrePopulated())
            {
                Intialize();
            }
        }

        private bool AlreadyPrePopulated()
        {
            // A single prepopulated list is enough to skip seeding, even if the others have since
            // been removed.
            return _workspace.TaskLists.OfType<PrePopulatedList>().Any();

        }

        private void Intialize()
        {
            Append(new PrePopulatedList("private").ChangeTitle(_names["private"]));
            Append(new PrePopulatedList("work").ChangeTitle(_names["work"]));
            Append(new PrePopulatedList("shopping").ChangeTitle(_names["shopping"]));
            Append(new PrePopulatedList("movies").ChangeTitle(_names["movies"]));
            Append(new PrePopulatedList("wishlist").ChangeTitle(_names["wishlist"]));
        }

        private void Append(TaskList list)
        {
            // The list is positioned at the bottom before it is added to the workspace, so
            // MoveToBottom places it after the lists already there, and the five lists follow call
            // order.
            Positioner.MoveToBottom(_workspace.TaskLists, list);
            _workspace.AddTaskList(list);
        }
    }
}
