namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// A pro subscription that can be bought.
    /// </summary>
    public class Product
    {
        public string Name { get; set; }
        public string Package { get; set; }
        public string ProductId { get; set; }
        public string Value { get; set; }
    }
}
