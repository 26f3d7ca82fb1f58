/*
 * Records the tool's activity messages. Each call shows the message on the main window's status
 * label and adds a timestamped entry to ActivityLogList, which ActivityLogger polls. When debug
 * mode is set, it also appends the message to debug.txt. Setting LoggerOn to false skips all three
 * steps.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows;

namespace SEO_Checker
{
    public class LoggerEntry
    {
        public string EventTime { get; set; }

        public string EventMessage { get; set; }
    }

    public static class Logger
    {
        public static bool LoggerOn = true;
        /// <summary>
        /// A thread-safe collection, so workers on any thread can add entries while the viewer
        /// reads Count and the new entries.
        /// </summary>
        public static BlockingCollection<LoggerEntry> ActivityLogList = new BlockingCollection<LoggerEntry>();

        public static void AddToActivityLog(string MessageToAddToLog)
        {
            if (!LoggerOn)
                return;

            // Runs synchronously on the UI thread, which owns the label, so the caller waits for
            // the update.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var main = (MainWindow)Application.Current.MainWindow;

                // A cancelled run only skips the label update. The entry is still recorded and
                // written below.
                if (main.ct.IsCancellationRequested)
                    return;

                main.CurrentActionLabel.Content = "Current activity: " + MessageToAddToLog;
            }));

            // UTC time-of-day in the current culture's long format, without a date.
            ActivityLogList.Add(new LoggerEntry { EventTime = DateTime.UtcNow.ToLongTimeString(), EventMessage = MessageToAddToLog });

            if (SEO_Checker.Properties.Settings.Default.debugModeEnabled)
            {
                // Serialises appends so lines from concurrent callers don't interleave.
                lock ("debug")
                {
                    // Creates the file if it is missing, relative to the working directory, and is
                    // closed after every line.
                    using (StreamWriter sw = File.AppendText("debug.txt"))
                    {
                        sw.WriteLine(DateTime.UtcNow.ToLongTimeString() + " - " + MessageToAddToLog);
                    }
                }
            }
        }
    }
}
