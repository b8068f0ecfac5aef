/*
 * Contract that accepts actions through Add and exposes Wait.
 */
using System;

namespace SplitTheBill.Infrastructure
{
    public interface IActionDispatcher
    {
        void Add(Action action);
        void Wait();
    }
}
