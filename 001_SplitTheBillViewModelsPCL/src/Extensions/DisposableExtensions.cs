/*
 * Disposes the object if it implements IDisposable and ignores anything else, null included.
 */
using System;

namespace SplitTheBill.ViewModels.PCL.Extensions
{
    public static class DisposableExtensions
    {
        public static void DisposeIfDisposable(this object disposable)
        {
            (disposable as IDisposable)?.Dispose();
        }
    }
}
