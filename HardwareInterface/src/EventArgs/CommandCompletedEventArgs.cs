/*
 * Event data that hands the finished command to CommandCompleted subscribers.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.EventArgs
{
    public class CommandCompletedEventArgs : System.EventArgs
    {
        public Command Command { get; private set; }

        public CommandCompletedEventArgs(Command command)
        {
            Command = command;
        }
    }
}
