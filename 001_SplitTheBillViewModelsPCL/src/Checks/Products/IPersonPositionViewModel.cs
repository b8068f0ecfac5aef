/*
 * One person's share of one product, with change notifications so that edits to the writable
 * Quantity and IsSharingEqually reach bound views.
 */
using System;
using System.ComponentModel;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IPersonPositionViewModel : INotifyPropertyChanged, IViewModel, IDisposable
    {
        Guid Guid { get; }
        Guid MapGuid { get; }

        string PersonName { get; }
        string ProductName { get; }
        double Quantity { get; set; }
        bool IsSharingEqually { get; set; }
        IErrorViewModel ErrorViewModel { get; }
    }
}
