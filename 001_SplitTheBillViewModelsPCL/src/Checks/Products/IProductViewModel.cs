/*
 * An editable product with name, price and quantity that gains save and close behavior from
 * ISaveViewModel and supports asynchronous initialization.
 */
using System;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IProductViewModel : IHaveAsyncInitialization, IViewModel, IDisposable, ISaveViewModel
    {
        Guid Guid { get; }
        
        string Name { get; set; }
        double Price { get; set; }
        double Quantity { get; set; }

        SplitTheBill.ViewModels.PCL.Core.IErrorViewModel ErrorViewModel { get; }

        /// <summary>
        /// Yields the domain object behind the edited values.
        /// </summary>
        IProduct GetModel();
    }
}
