using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using UTILS.Logging;
using BusinessObject.CustomProgram.Step;
using GARTATEC.Library; 
using DatabaseInterface; 




namespace GARTATEC.Database.Update
{
  public class GenUpdateFcts
  {
    /// <summary>
    /// Copies fldDefaultLanguageFile from the first row of the default database's
    /// tblConfigApplication into the target. This runs only when the target already has a row whose
    /// value is non-zero. Returns false when either precondition query finds no rows or when
    /// anything throws.
    /// </summary>
    public static bool ReplaceLanguageFile(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
    {
      try
      {
        var cmd = targetDatabase.CreateNewCommand("SELECT * FROM tblConfigApplication WHERE fldDefaultLanguageFile != 0");
        if (targetDatabase.ExecuteTable(cmd).Rows.Count == 0)
          return false;

        cmd = defaultDatabase.CreateNewCommand("SELECT * FROM tblConfigApplication");
        var defTable = defaultDatabase.ExecuteTable(cmd);
        if (defTable.Rows.Count == 0)
          return false;

        // The UPDATE has no WHERE clause, so every row of the target table gets the value,
        // including rows that held zero.
        cmd = targetDatabase.CreateNewCommand("UPDATE tblConfigApplication SET fldDefaultLanguageFile = @LanguageFile");
        cmd.Parameters.Add(targetDatabase.CreateNewParameter("@LanguageFile", defTable.Rows[0]["fldDefaultLanguageFile"]));
        targetDatabase.ExecuteNonQuery(cmd);
        Logger.Instance().Write(LogLevel.Info, $"Replace language file in local Database taking from {defaultDatabase.Filename}");
      }
      catch (Exception e)
      {
        // Any exception, even one raised by the logger after the update succeeded, yields false.
        return false;
      }
      return true;
    }


    /// <summary>
    /// defaultValue is placed verbatim inside DEFAULT(...), so a text default must already carry
    /// its own SQL quotes; maxStringSize goes into the type's brackets.
    /// </summary>
    public static void AddColumnToTable(string tableName, string columnName, string defaultValue, int maxStringSize, IGartatecDatabaseManager targetDatabase)
    {
      var sqlStr = string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] nvchar[{2}] not null DEFAULT({3})", tableName, columnName, maxStringSize, defaultValue);
      // Turns culture-formatted numbers such as 1,5 into 1.5. The replace covers the whole
      // statement, so commas in table names, column names or default text change too.
      sqlStr = sqlStr.Replace(',', '.');
      var cmd = targetDatabase.CreateNewCommand(sqlStr);
      targetDatabase.ExecuteNonQuery(cmd);
    }

    /// <summary>
    /// Adds a numeric column; a decimal default of 2.25 formatted under a comma culture as 2,25
    /// ends up as DEFAULT(2.25) after the replace below.
    /// </summary>
    public static void AddColumnToTable(string tableName, string columnName, decimal defaultValue, IGartatecDatabaseManager targetDatabase)
    {
      var sqlStr = string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] numeric not null DEFAULT({2})", tableName, columnName, defaultValue);
      sqlStr = sqlStr.Replace(',', '.');
      var cmd = targetDatabase.CreateNewCommand(sqlStr);
      targetDatabase.ExecuteNonQuery(cmd);
    }

    /// <summary>
    /// Adds a smallint column; here the comma replace can only affect names, since an int default
    /// contains no comma.
    /// </summary>
    public static void AddColumnToTable(string tableName, string columnName, int defaultValue, IGartatecDatabaseManager targetDatabase)
    {
      var sqlStr = string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] smallint not null DEFAULT({2})", tableName, columnName, defaultValue);
      sqlStr = sqlStr.Replace(',', '.');
      var cmd = targetDatabase.CreateNewCommand(sqlStr);
      targetDatabase.ExecuteNonQuery(cmd);
    }


    /// <summary>
    /// Table, column and fldId are interpolated into the SQL, while the new value is bound as a
    /// parameter. Returns true only when exactly one row changed, so zero or several updated rows
    /// both give false.
    /// </summary>
    public static bool ModifyValueInTable<T>(string tableName, string columnName, int fldId, T newValue, IGartatecDatabaseManager targetDatabase)
    {
      var cmd = targetDatabase.CreateNewCommand($"UPDATE {tableName} SET {columnName} = @newValue WHERE fldId = {fldId};");
      cmd.Parameters.Add(targetDatabase.CreateNewParameter("@newValue", newValue));

      return targetDatabase.ExecuteNonQuery(cmd) == 1;
    }

    /// <summary>
    /// value stays default(T) unless exactly one row matches; no match and duplicate ids both
    /// return false.
    /// </summary>
    public static bool ReadValueFromTable<T>(string tableName, string columnName, int fldId, out T value, IGartatecDatabaseManager targetDatabase)
    {
      value = default(T);
      var cmd = targetDatabase.CreateNewCommand($"SELECT {columnName} FROM {tableName} WHERE fldId = {fldId};");
      var copyTable = targetDatabase.ExecuteTable(cmd);
      if (copyTable.Rows.Count == 1)
      {
        // A direct cast: a DBNull cell or a stored value of another runtime type throws
        // InvalidCastException instead of returning false.
        value = (T)copyTable.Rows[0][columnName];
        return true;
      }
      return false;
    }

    public static bool AddRowToTable<T>(string tableName, string[] columns, T[] values, IGartatecDatabaseManager targetDatabase)
    {
     
      // Each column name is wrapped in double quotes and followed by a comma. For example, [a, b]
      // becomes "a","b", and the trailing comma is trimmed below.
      var cols = columns.Aggregate("", (a, b) => a += $"\"{b}\"" + ",");
      // Builds positional placeholders @value0,@value1,… so values pair with columns by index;
      // both arrays must have the same length.
      var vals = Enumerable.Range(0, values.Length).Aggregate("", (a, b) => a += $"@value{b},");
      // With an empty array the string is empty and Remove(-1) throws ArgumentOutOfRangeException.
      cols = cols.Remove(cols.Length - 1);
      vals = vals.Remove(vals.Length - 1);
      var cmd = targetDatabase.CreateNewCommand("INSERT INTO " + tableName + " (" + cols + ") VALUES (" + vals + ")");
      for (var i = 0; i < values.Length; i++)
        cmd.Parameters.Add(targetDatabase.CreateNewParameter($"@value{i}", values[i]));
      return targetDatabase.ExecuteNonQuery(cmd) == 1;
    }



    /// <summary>
    /// IF EXISTS makes dropping an absent table a no-op instead of an error.
    /// </summary>
    public static void DeleteTable(string tableName, IGartatecDatabaseManager targetDatabase)
    {
      var cmd = targetDatabase.CreateNewCommand($"DROP TABLE IF EXISTS {tableName};");
      targetDatabase.ExecuteNonQuery(cmd);
    }


    public static bool CheckIfColumnInTableIsExisting(string tableName, string columnName, IGartatecDatabaseManager targetDatabase)
    {
      var sqlStr = $"PRAGMA table_info ({tableName})";
      var cmd = targetDatabase.CreateNewCommand(sqlStr);
      var table = targetDatabase.ExecuteTable(cmd);
      var existing = false;

      foreach (DataRow dr in table.Rows)
      {
        var currCol = (string)dr["name"];
        if (currCol == columnName)
        {
          existing = true;
          break;
        }
      }
      return existing;
    }


    /// <summary>
    /// sqlite_master also lists indexes, views and triggers, so any schema object with a matching
    /// name counts; the match is case-sensitive.
    /// </summary>
    public static bool CheckIfTableIsExistingInDb(string tableName, IGartatecDatabaseManager database)
    {
      var sqlStr = $"SELECT * FROM sqlite_master";
      var cmd = database.CreateNewCommand(sqlStr);
      var table = database.ExecuteTable(cmd);
      var existing = false;

      foreach (DataRow dr in table.Rows)
      {
        var currCol = (string)dr["name"];
        if (currCol == tableName)
        {
          existing = true;
          break;
        }
      }
      return existing;
    }


    /// <summary>
    /// Finds the table's CREATE statement in the source and reads its column names. It drops the
    /// target's table if present, recreates it from that statement, then inserts every source row.
    /// Returns false only when the source has no such table; other failures throw.
    /// </summary>
    public static bool CopyOneTableFromDbToAnother(string tableName, IGartatecDatabaseManager target, IGartatecDatabaseManager source)
    {
      List<string> sourceTableColumnsList = new List<string>();


      //Check if Table exists in source
      var sqlStr = "SELECT sql FROM sqlite_master WHERE type='table' AND name=@tableName";
      var cmd = source.CreateNewCommand(sqlStr);
      cmd.Parameters.Add(source.CreateNewParameter("@tableName", tableName));
      var copyTable = source.ExecuteTable(cmd);

      // Retries with the lower-case name, so "tblUsers" is found when it is stored as "tblusers".
      if (copyTable.Rows.Count == 0)
      {
        sqlStr = "SELECT sql FROM sqlite_master WHERE type='table' AND name=@tableName";
        cmd = source.CreateNewCommand(sqlStr);
        cmd.Parameters.Add(source.CreateNewParameter("@tableName", tableName.ToLower()));
        copyTable = source.ExecuteTable(cmd);

        if (copyTable.Rows.Count == 0)
        {
          return false;
        }
      }

      // copying table settings: readcommand, cerate commmand and columns
      sqlStr = $"PRAGMA table_info ({tableName})";
      // Columns come back in declared order, which the INSERT below relies on because it gives no
      // column list.
      cmd = source.CreateNewCommand(sqlStr);
      var tableSource = source.ExecuteTable(cmd);

      if (tableSource.Rows.Count > 0)
      {
        foreach (DataRow dr in tableSource.Rows)
        {
          sourceTableColumnsList.Add((string)dr["name"]);
        }
      }


      // -- cleaning target database before adding

      sqlStr = $"PRAGMA table_info ({tableName})";
      cmd = target.CreateNewCommand(sqlStr);
      var tableTarget = target.ExecuteTable(cmd);

      if (tableTarget.Rows.Count > 0)
      {
        cmd = target.CreateNewCommand($"DROP TABLE {tableName}");
        target.ExecuteNonQuery(cmd);
      }

      // -- pasting table and settings in target
      var sqlCreate = "";
      // The loop keeps the last row's sql; the lookup by name normally returns a single row.
      foreach (DataRow dr in copyTable.Rows)
      {
        sqlCreate = (string)dr["sql"];
      }         
      // Running the source's CREATE text gives the target the source's schema and column order.
      target.ExecuteTable(source.CreateNewCommand(sqlCreate));
      
      //--- pasting tableValues

      sqlStr = $"SELECT * FROM [{tableName}]";
      cmd = source.CreateNewCommand(sqlStr);
      var tableValues = source.ExecuteTable(cmd);

      foreach (DataRow dr in tableValues.Rows)
      {
        cmd = target.CreateNewCommand("");
        
        cmd.CommandText = $"INSERT INTO [{tableName}] VALUES(";
        foreach(var currCol in sourceTableColumnsList)
        {
          cmd.CommandText += $" @{currCol},";
        }
        cmd.CommandText = cmd.CommandText.Remove(cmd.CommandText.Length - 1, 1);
        cmd.CommandText += ")";

        foreach (var currCol in sourceTableColumnsList)
        {
          cmd.Parameters.Add(target.CreateNewParameter($"@{currCol}", dr[currCol]));
        }
        target.ExecuteNonQuery(cmd);
      
      }
      return true;
    }

    /// <summary>
    /// Reopens the target from its filename and walks libraries whose names match in both
    /// databases. A source custom program counts as present when a target program in that library
    /// has the same name, owner id, generation, step count, minimum and maximum volume. Any program
    /// without such a match is persisted into the target. Libraries without a name match are
    /// skipped. Always returns true.
    /// </summary>
    public static bool InsertCustomProgramsFromOneDbToAnother(IGartatecDatabaseManager target, IGartatecDatabaseManager source)
    {
      target = new GartatecDatabaseManager(target.Filename, false);
      var targetLibraries = target.Libraries;      
      var foundCP= false;
      foreach (var oneSourceLibrary in source.Libraries)
      {
        foreach (var oneTargetLibrary in targetLibraries)
        {
          if (oneTargetLibrary.Name == oneSourceLibrary.Name)
          {            
            foreach (var oneSourceCP in oneSourceLibrary.CustomPrograms)
            {
              foundCP = false;
              foreach (var oneTargetCP in oneTargetLibrary.CustomPrograms)
              {
                if (oneTargetCP.Name == oneSourceCP.Name
                  && oneTargetCP.Owner.Id == oneSourceCP.Owner.Id
                  && oneTargetCP.Generation == oneSourceCP.Generation
                  && oneTargetCP.Steps.Count == oneSourceCP.Steps.Count
                  && oneTargetCP.MinVolume == oneSourceCP.MinVolume
                  && oneTargetCP.MaxVolume == oneSourceCP.MaxVolume)
                {
                  foundCP = true;
                  break;
                }
              }
              if (!foundCP)
              {
                // The source program's Id is changed in memory before it is handed to the target's
                // Persist.
                oneSourceCP.Id = 0;
                target.Persist(oneSourceCP);
              }
            }
          }
        }
      }
      return true;
    }

  }
}
