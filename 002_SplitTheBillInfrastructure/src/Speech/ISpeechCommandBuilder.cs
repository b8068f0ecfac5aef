/*
 * Builder with settable product name, quantity, price, share mode and share persons, plus a
 * read-only TotalSum and ConvertedText. TryBuild takes a command string.
 */
using SplitTheBill.Domain.Interfaces;
using System;
using System.Collections.Generic;

namespace SplitTheBill.Infrastructure.Speech
{
    /// <summary>
    /// Share modes ForAll, Except and OnlyFor, chosen through the builder's ShareType together with
    /// SharePersons.
    /// </summary>
    public enum ShareType
    {
        ForAll,
        Except,
        OnlyFor
    }

    public interface ISpeechCommandBuilder : IDisposable
    {
        string ProductName { get; set; }
        double Quantity { get; set; }
        double ProductPrice { get; set; }
        double TotalSum { get; }
        ShareType ShareType { get; set; }
        List<IPerson> SharePersons { get; set; }

        string ConvertedText { get; }
        
        void TryBuild(string command);
    }
}
