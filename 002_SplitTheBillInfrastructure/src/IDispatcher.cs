/*
 * Contract with one Push method that takes an action.
 */
using System;

namespace SplitTheBill.Infrastructure
{
    public interface IDispatcher
    {
        void Push(Action action);
    }
}
