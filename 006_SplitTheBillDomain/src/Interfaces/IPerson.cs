using System;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IPerson : IUpdatable
    {
        Guid Guid { get; set; }

        Guid EventGuid { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Use this by default when it is possible
        /// </summary>
        bool IsSharingEquallyByDefault { get; set; }
    }
}
