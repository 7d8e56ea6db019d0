/*
 * Contract for uploading an avatar file to a server with an auth token, returning a UserResponse.
 */
using System.Net.Http;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IAvatarUploader
    {
        UserResponse UploadAvatar(string filePath, string server, string authToken);
    }
}
