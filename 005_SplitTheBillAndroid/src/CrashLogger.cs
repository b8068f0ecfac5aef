/*
 * Adapts ICrashLogger to App Center: a message becomes an Analytics event named by its text, and
 * both Log(Exception) and Crash record the exception as a handled error through
 * Crashes.TrackError.
 */
using System;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using SplitTheBill.Infrastructure;

namespace SplitTheBill.Android
{
    internal class CrashLogger : ICrashLogger
    {
        public void Log(string message)
        {
            Analytics.TrackEvent(message, null);
        }

        public void Log(Exception exception)
        {
            Crashes.TrackError(exception, null);
        }

        public void Crash(Exception exception)
        {
            Crashes.TrackError(exception);
        }
    }
}
