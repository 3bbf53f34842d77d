/*
 * Reads a backup from a pipettor and saves it. Starting with file paths uses only the first one,
 * and an empty list shows an error and ends the workflow. Starting with one path marks the
 * workflow busy, reports 0% progress and queues a backup command. On success the command's result
 * has its custom programs cleaned, is serialized, persisted through the database manager and
 * written to the path; a failure only shows an error. Either way progress reaches 100% and the
 * workflow completes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using HardwareInterface;
using HardwareInterface.Commands;
using BusinessObject;

namespace GARTATEC.View.Navigation.Pipettor.Generation1.BackupRestore
{
    public class BackupManager : PipetteWorkflow
    {
        private string _backupFileName;

        public BackupManager(Pipette pipettor, IInterface hardwareInterface, ApplicationController context) : base(pipettor, hardwareInterface, context)
        {
        }

        public override void Start(string[] files)
        {
            base.Start(files);

            if (files.Length == 0)
            {
                Context.Show("Selected file not valid!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                OnWorkflowCompleted();

                return;
            }

            Start(files[0]);
        }

        public void Start(string backupFullFileName)
        {
            IsBusy = true;
            // Kept in a field because the file is written only later, in the completion handler.
            _backupFileName = backupFullFileName;
            OnProgressChanged(new ProgressChangedEventArgs(0, "Create backup from pipettor..."));

            CommandBackup command = new CommandBackup(Pipettor, null)
            {
                ProgressChangedHandler = OnCommandProgressChanged
            };

            EnqueueCommand(command);
        }

        protected override void HandleCommandCompleted(Command command)
        {
            // Only backup commands are handled; completions of any other type are ignored here.
            switch (command.Type)
            {
                case Command.CommandType.Backup:
                    HandleBackupCommadComplete(command);
                    break;
            }
        }

        private void HandleBackupCommadComplete(Command command)
        {
            // if failed - show message and abort
            if (command.State != Command.CommandState.Success)
            {
                Context.Show("Error occurred while creating the backup!", ApplicationController.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            // Success, log data into GARTATEC file and backup file
            else
            {
                Backup backup = (Backup)command.Result;
                // Cleaning comes before serialization, so both the persisted copy and the file
                // hold the cleaned programs.
                backup.CleanCustomPrograms("-");

                string backupContent = Context.ImportExportManager.SerializeBackup(backup);
                Context.DatabaseManager.Persist(backupContent);
                // Replaces the file if one already exists at the path.
                System.IO.File.WriteAllText(_backupFileName, backupContent);
            }

            OnProgressChanged(new ProgressChangedEventArgs(100, "Create backup complete."));

            OnWorkflowCompleted();
        }
    }
}
