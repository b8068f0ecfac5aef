/*
 * Runs an action on the Xamarin.Forms main thread. It runs directly when the caller is already on
 * that thread; otherwise it is posted, and the caller does not wait for it.
 */
using System;
using Xamarin.Forms;

namespace SplitTheBill.Infrastructure
{ 
    public class Dispatcher : IDispatcher
    {
        public static readonly IDispatcher Instance = new Dispatcher();

        public void Push(System.Action action)
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(action);
            }
            else
            {
                action();
            }
        }
    }
}
