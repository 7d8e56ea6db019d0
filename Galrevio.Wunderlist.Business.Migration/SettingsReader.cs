/*
 * Rereads the whole file on every lookup, with nothing cached, and returns null when no line
 * begins with the key.
 */
using System.IO;

namespace Galrevio.Wunderlist.Business.Migration
{
  public class SettingsReader
  {
    private readonly string _settingsPath;

    public SettingsReader(string settingsPath)
    {
      _settingsPath = settingsPath;
    }

    public string GetSetting(string key)
    {
      var settingsLines = File.ReadAllLines(_settingsPath);
      foreach (var setting in settingsLines)
      {
        if (setting.StartsWith(key))
        {
          // For key "logged_in" and line "logged_in: false", the remainder ": false" is trimmed of
          // spaces and colons to "false".
          return setting.Substring(key.Length).Trim(' ', ':');
        }
      }
      return null;
    }
  }
}
