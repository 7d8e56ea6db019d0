namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public interface IDataProtection
    {
        string Protect(string data);

        string Unprotect(string data);
    }
}
