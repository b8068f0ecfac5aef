/*
 * A disposable named person entry with a delete command and a GetModel method returning its domain
 * IPerson.
 */
using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.ViewModels.PCL.Wizard
{
    public interface ISimplePersonViewModel : IDisposable
    {   
        string Name { get; }
        ICommand DeletePersonCommand { get; }
        IPerson GetModel();
    }
}
