/*
 * Imports the desktop app's offline database from its folder under the roaming application-data
 * folder. MigrateData proceeds only when HasOfflineData finds the database file and the user is
 * not logged in; it then loads the file and hands the DataSet to the converter.
 */
using System;
using System.IO;
using Galrevio.Wunderlist.Business.Contracts;

namespace Galrevio.Wunderlist.Business.Migration
{
  public class Wunderlist1Migration : IWunderlist1Migration
  {
    private readonly Wunderlist1Converter _migrator;

    public Wunderlist1Migration(Wunderlist1Converter migrator)
    {
      _migrator = migrator;
    }

    public void MigrateData()
    {
      if (!HasOfflineData())
      {
        return;
      }

      var loader = new SqliteLoader();
      var data = loader.LoadData(GetDbPath());
      _migrator.FillWorkspace(data);
    }

    public bool HasOfflineData()
    {
      return File.Exists(GetDbPath()) && !IsLoggedIn();
    }

    private bool IsLoggedIn()
    {
      var propertiesPath = Path.Combine(GetWunderlistDataFolder(), "application.properties");
      // Without a properties file, the user is treated as not logged in.
      if (!File.Exists(propertiesPath))
      {
        return false;
      }

      var settingsReader = new SettingsReader(propertiesPath);
      var loggedInProperty = settingsReader.GetSetting("logged_in");
      // A missing key returns null and so counts as logged in; only the exact value "false" means
      // logged out.
      return loggedInProperty != "false";
    }

    private string GetDbPath()
    {
      return Path.Combine(GetWunderlistDataFolder(), "wunderlist.db");
    }

    private string GetWunderlistDataFolder()
    {
      string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string wunderlistFolder = Path.Combine(appDataFolder, @"Titanium\appdata\com.galrevio.wunderlistdesktop");

      return wunderlistFolder;
    }
  }
}
