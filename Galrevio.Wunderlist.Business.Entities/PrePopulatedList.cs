/*
 * TaskList whose LocalID is replaced by one built from a given name, so that name always gives the
 * same id while the process runs.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public class PrePopulatedList : TaskList
    {
        [System.Obsolete("Only for deserialization")]
        public PrePopulatedList() : base(false)
        {            
        }

        public PrePopulatedList(string idName) : base(false)
        {
            LocalID = LocalIdentifier.CreatePrePopulatedList(idName);
        }
	}
}
