/*
 * Disposable validation error state keyed by property name. Messages are read through the
 * dictionary, the indexer or GetErrorByKey and set with SetErrorMessage, and Changed, Invalidate
 * and FirstErrorOrEmpty round it out.
 */
using System;
using System.Collections.Generic;

namespace SplitTheBill.Infrastructure.Validation
{
    public interface IDataErrorInfo : IDisposable
    {
        bool HasErrors { get; }

        string FirstErrorOrEmpty { get; }

        Dictionary<string, string> PropertyAndMessage { get; }

        string this[string propertyName] { get; }

        void Invalidate();

        event Action Changed;

        void SetErrorMessage(string key, string message);

        string GetErrorByKey(string key);
    }
}
