namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    /// <summary>
    /// Comment counts per task, with the change id they stand at.
    /// </summary>
    public class CommentsOverviewResponse
    {
        public string LastChangeId { get; set; }
        public MessageOverviewResponse[] Overview { get; set; }
    }
}
