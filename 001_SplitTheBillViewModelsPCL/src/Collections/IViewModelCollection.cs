using System;

namespace SplitTheBill.ViewModels.PCL.Collections
{
    /// <summary>
    /// View models kept in step with a repository until disposed.
    /// </summary>
    public interface IViewModelCollection<TViewModel> : IDisposable
    {
    }
}
