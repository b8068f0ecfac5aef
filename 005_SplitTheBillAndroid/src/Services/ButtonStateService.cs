/*
 * Relays highlight state: RaiseIsHighlightedChanged passes the flag to each IsHighlightedChanged
 * subscriber, and does nothing when there are none.
 */
using SplitTheBill.Infrastructure;
using System;

namespace SplitTheBill.Android.Services
{
    public class ButtonStateService : IButtonStateService
    {
        public event Action<bool> IsHighlightedChanged;

        public void RaiseIsHighlightedChanged(bool isHighlighted)
        {
            IsHighlightedChanged?.Invoke(isHighlighted);
        }
    }
}
