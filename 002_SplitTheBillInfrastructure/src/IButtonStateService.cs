/*
 * Pairs the IsHighlightedChanged event with a method that raises it.
 */
using System;

namespace SplitTheBill.Infrastructure
{
    public interface IButtonStateService
    {
        event Action<bool> IsHighlightedChanged;
        void RaiseIsHighlightedChanged(bool isHighlighted);
    }
}
