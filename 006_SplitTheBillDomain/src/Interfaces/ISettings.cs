/*
 * Contract for application settings that can notify through Updated; DatabaseVersion is read-only,
 * while the other values can be set.
 */
using System;

namespace SplitTheBill.Domain.Interfaces
{
    public interface ISettings : IUpdatable
    {
        Guid Guid { get; }

        string Language { get; set; }

        bool WasVoiceCommandUsed { get; set; }

        string DatabaseVersion { get; }

        bool IsExtendedApplicationMode { get; set; }

        bool IsHintsDisabled { get; set; }
    }
}
