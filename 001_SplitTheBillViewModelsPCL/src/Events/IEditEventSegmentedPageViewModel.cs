/*
 * An event editor split into four carousel pages, one per EditEventSelectedPageType value; it
 * tracks the selected page, raises SelectedPageTypeChanged, and offers add, next and save
 * commands.
 */
using System;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Carousel;
using SplitTheBill.ViewModels.PCL.Carousel.Checks;
using SplitTheBill.ViewModels.PCL.Carousel.Event;
using SplitTheBill.ViewModels.PCL.Carousel.Persons;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public interface IEditEventSegmentedPageViewModel : IViewModel, IDisposable
    {
        IEventCarouselItemViewModel EventCarouselItemViewModel { get; }
        IPersonsCarouselItemViewModel PersonsCarouselItemViewModel { get; }
        IChecksCarouselItemViewModel ChecksCarouselItemViewModel { get; }
        IResultsCarouselItemViewModel ResultsCarouselItemViewModel { get; }
        ICarouselItemViewModel CurrentSelectedViewModel { get; }

        EditEventSelectedPageType SelectedPageType { get; set; }

        ICommand AddItemCommand { get; }
        ICommand NextCommand { get; }
        ICommand SaveCommand { get; }

        bool IsCreating { get; }

        /// <summary>
        /// A plain Action with no arguments, so handlers must read SelectedPageType to learn the
        /// new page.
        /// </summary>
        event Action SelectedPageTypeChanged;

        string HeaderText { get; }
    }

    /// <summary>
    /// Lists the four pages in the same order as the four carousel properties above.
    /// </summary>
    public enum EditEventSelectedPageType
    {
        Event,
        Persons,
        Checks,
        Results
    }
}
