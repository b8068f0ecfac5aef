/*
 * Fixed person-and-product row for demo examples. The names come from the constructor, while
 * Quantity and IsSharingEqually are settable and start at 0 and true.
 */
using System;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class DemoPersonPositionViewModel : ObservableObject, IPersonPositionViewModel
    {
        /// <summary>
        /// Guid and MapGuid are separate random values, new for every instance.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();
        public Guid MapGuid { get; } = Guid.NewGuid();
        public bool IsSharingEqually { get; set; } = true;
        public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();

        public DemoPersonPositionViewModel(string personName, string productName)
        {
            PersonName = personName;
            ProductName = productName;
        }

        public string PersonName { get; }
        public string ProductName { get; }
        /// <summary>
        /// Setting Quantity or IsSharingEqually raises no property change event.
        /// </summary>
        public double Quantity { get; set; }

        public void Dispose()
        {
            
        }
    }
}
