using System;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Carousel.Event
{
    /// <summary>
    /// The event's own page in the editor: its name and date.
    /// </summary>
    public interface IEventCarouselItemViewModel : ICarouselItemViewModel
    {
        string Name { get; set; }
        DateTime Date { get; set; }
    }
}
