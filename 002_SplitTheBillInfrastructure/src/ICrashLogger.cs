/*
 * Logging contract for messages or exceptions, with a separate Crash call.
 */
using System;

namespace SplitTheBill.Infrastructure
{
    public interface ICrashLogger
    {
        void Log(string message);
        void Log(Exception exception);

        void Crash(Exception exception);
    }
}
