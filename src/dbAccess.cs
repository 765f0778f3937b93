/*
 * The game's SQLite database, kept in persistentDataPath. When it is not there yet it is made from
 * StreamingAssets/test3.sql. Rows come back as string arrays, one string a column. Values given
 * after the SQL are bound to @p0, @p1 and so on.
 */
using System.Collections;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class dbAccess : MonoBehaviour
{
    private SqliteConnection connection;

    public void OpenDB(string name)
    {
        string path = Path.Combine(Application.persistentDataPath, name);
        bool isNew = !File.Exists(path);
        Directory.CreateDirectory(Application.persistentDataPath);
        connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        connection.Open();
        if (isNew)
        {
            update(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "test3.sql")));
        }
    }

    public void CloseDB()
    {
        if (connection != null)
        {
            connection.Close();
            connection = null;
        }
    }

    public ArrayList SingleSelectWhere(string sql, params object[] values)
    {
        ArrayList rows = new ArrayList();
        using (SqliteCommand command = Command(sql, values))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                string[] row = new string[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    row[i] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString();
                }
                rows.Add(row);
            }
        }
        return rows;
    }

    public int update(string sql, params object[] values)
    {
        using (SqliteCommand command = Command(sql, values))
        {
            return command.ExecuteNonQuery();
        }
    }

    private SqliteCommand Command(string sql, object[] values)
    {
        SqliteCommand command = new SqliteCommand(sql, connection);
        for (int i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return command;
    }
}
