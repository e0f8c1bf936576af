/*
 * Announces each stage of loading through plain EventHandler events: processing, loading from the
 * database, loading into the UI and readiness. SessionDataComputed carries the computed
 * SessionData inside ItemEventArgs.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public interface IDataProcessor
    {
        event EventHandler DataProcessed;
        event EventHandler DataProcessing;

        bool DataLoadsAsynchronically { get; set; }

        event EventHandler DataLoadingFromDB;
        event EventHandler DataLoadedFromDB;

        event EventHandler DataLoadingInUI;
        event EventHandler DataLoadedInUI;

        event EventHandler DataIsReady;

        event EventHandler<ItemEventArgs<SessionData>> SessionDataComputed;
    }
}
