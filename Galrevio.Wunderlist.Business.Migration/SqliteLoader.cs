/*
 * Opens a SQLite database read-only and copies its non-deleted lists and tasks, each ordered by
 * position, into two DataSet tables named "lists" and "tasks", the names the converter reads.
 */
using System.Data;
using System.Data.SQLite;

namespace Galrevio.Wunderlist.Business.Migration
{
  internal class SqliteLoader
  {
    public DataSet LoadData(string dbPath)
    {
      var dataSet = new DataSet();
      using (var connection = new SQLiteConnection("Data Source=" + dbPath + "; Version=3; Read Only=True"))
      {
        using (var command = new SQLiteCommand("SELECT * FROM lists WHERE deleted=0 ORDER BY position;", connection))
        {
          using (var adapter = new SQLiteDataAdapter(command))
          {
            // Both queries share one connection that is never opened explicitly; the data adapter
            // opens and closes it around each fill.
            adapter.Fill(dataSet.Tables.Add("lists"));
          }
        }

        using (var command = new SQLiteCommand("SELECT * FROM tasks WHERE deleted=0 ORDER BY position;", connection))
        {
          using (var adapter = new SQLiteDataAdapter(command))
          {
            adapter.Fill(dataSet.Tables.Add("tasks"));
          }
        }
      }
      return dataSet;
    }

    public SqliteLoader() { }
  }
}
