/*
 * Named group whose local id is generated at construction with type name "Group".
 */
using System.Diagnostics;

namespace Galrevio.Wunderlist.Business.Entities
{
    [DebuggerDisplay("Title: {Title}, LocalID: {LocalID}")]
    public class Group
    {
        public Group()
        {
            LocalID = LocalIdentifier.Create("Group");
        }

        public string LocalID { get; set; }
        public string Title { get; set; }
    }
}
