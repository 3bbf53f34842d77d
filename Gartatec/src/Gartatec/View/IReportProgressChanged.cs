/*
 * Lets a component publish progress updates through a standard ProgressChangedEventArgs event.
 */
namespace GARTATEC.View
{
    using System;
    using System.ComponentModel;

    public interface IReportProgressChanged
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }
}
