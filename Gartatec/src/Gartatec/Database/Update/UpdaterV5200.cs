using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using BusinessObject.CustomProgram;

namespace GARTATEC.Database.Update
{
    /// <summary>
    /// Update the database from one GARTATEC version to a higher one
    /// </summary>
    class UpdaterV5200 : IUpdater
    {
        /// <summary>
        /// Version of Updater
        /// </summary>
        public Version Version
        {
            get
            {
                return new Version(5, 2, 0);
            }
        }

        public bool ApplyUpdate(IGartatecDatabaseManager targetDatabase, IGartatecDatabaseManager defaultDatabase)
        {
            //Get all moveYSteps in order to remove z offset
            DbCommand command = targetDatabase.CreateNewCommand("SELECT * FROM tblCustomProgramStepMoveY", false);
            DataTable resultTable = targetDatabase.ExecuteTable(command);

            // An empty table means no updates are made and the update still returns true.
            if (resultTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in resultTable.Rows )
                {
                    // These casts require fldId to be stored as smallint and fldPositionY as int,
                    // or they throw InvalidCastException.
                    short id = (short)dataRow["fldId"];
                    int positionYOld = (int)dataRow["fldPositionY"];

                    //Update in order to remove z offset
                    command = targetDatabase.CreateNewCommand("UPDATE tblCustomProgramStepMoveY SET fldPositionY = @fldPositionY WHERE fldId = @fldId", false);
                    command.Parameters.Add(targetDatabase.CreateNewParameter("@fldId", id));
                    // Positions are scaled by 100, for example 12 becomes 1200. Running this twice
                    // multiplies them by 10000, and large values overflow int without a check.
                    command.Parameters.Add(targetDatabase.CreateNewParameter("@fldPositionY", positionYOld * 100));
                    targetDatabase.ExecuteNonQuery(command);
                }
            }
            return true;
        }
    }
}
