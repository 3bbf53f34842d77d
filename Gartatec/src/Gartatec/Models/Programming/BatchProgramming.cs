/*
 * Tracks several pipette firmware uploads as a list: each call starts one on the given serial port
 * and keeps its model, and disposing the batch disposes every model it collected.
 */
using System;
using System.Collections.Generic;

namespace GARTATEC.Models.Programming;

internal class BatchProgramming : List<PipettorProgrammingModel>, IDisposable
{
    #region private members

    private bool disposedValue;

    #endregion

    #region public interface

    public PipettorProgrammingModel ProgramPipette(string portName, HelperClasses.FirmwareFile file)
    {
        var programmingModel = new PipettorProgrammingModel();
        programmingModel.ProgramPipette(portName, file);
        // The model is kept so that Dispose can release its interface later, and the caller gets
        // the same instance to subscribe to its events.
        Add(programmingModel);
        return programmingModel;
    }

    #endregion

    #region IDisposable

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
                ForEach(m => m.Dispose());
            disposedValue = true;
        }
    }

    // Dispose-Pattern:
    // https://learn.microsoft.com/en-us/dotnet/standard/garbage-collection/implementing-dispose#dispose-pattern
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
