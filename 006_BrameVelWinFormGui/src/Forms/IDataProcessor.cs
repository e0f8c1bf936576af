/*
 * Declares a data loader that raises events around processing, database loading and UI loading,
 * can load asynchronously, and receives its starting data as an object.
 */
using System;

namespace BrameVel.WinFormGui.Forms {
    public interface IDataProcessor {
        event EventHandler DataProcessed;

        event EventHandler DataProcessing;

        bool DataLoadsAsynchronically { get; set; }

        event EventHandler DataLoadingFromDB;

        event EventHandler DataLoadedFromDB;

        event EventHandler DataLoadingInUI;

        event EventHandler DataLoadedInUI;
        event EventHandler DataIsReady;

        void SetStartingData(object data);
    }
}
