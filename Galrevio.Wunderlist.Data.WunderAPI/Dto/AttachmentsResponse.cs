namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    /// <summary>
    /// All files of the user, with the change id they stand at.
    /// </summary>
    public class AttachmentsResponse
    {
        public string LastChangeId { get; set; }
        public FileResponse[] FileResponses { get; set; }
    }
}
