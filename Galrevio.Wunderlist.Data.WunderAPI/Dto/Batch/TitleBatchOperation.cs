/*
 * Renames a task or a list with a PUT to "/" plus the id, sending the new title together with a
 * "type" of "Task" or "List"; the abstract base takes the type string and each subclass fixes it.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public abstract class TitleBatchOperation : ParametrizedBatchOperation
    {
        protected TitleBatchOperation(string id, string type, string title)
            : base(BatchMethodType.PUT, "/" + id)
        {
            this.Parameters.Add("type", type);
            this.Parameters.Add("title", title);
        }
    }

    public class TaskTitleBatchOperation : TitleBatchOperation
    {
        public TaskTitleBatchOperation(string id, string title)
            : base(id, "Task", title)
        { }
    }

    public class ListTitleBatchOperation : TitleBatchOperation
    {
        public ListTitleBatchOperation(string id, string title)
            : base(id, "List", title)
        { }
    }
}
