/*
 * Application settings stored as a row of the Settings table: interface language, stored database
 * version, and flags for extended mode, disabled hints and prior voice-command use. Every setter
 * compares with the current value and raises Updated only on a change.
 */
using System;
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("Settings")]
    public class Settings : ISettings
    {
        private string _language;
        private bool _wasVoiceCommandUsed;
        private string _databaseVersion;
        private bool _isExtendedApplicationMode;
        private bool _isHintsDisabled;

        [PrimaryKey]
        public Guid Guid { get; set; } = Guid.NewGuid();

        public Settings()
        {
            // Besides the key, only Language gets a starting value here; the flags start false and
            // DatabaseVersion starts null.
            Language = "en-US";
        }

        public string Language
        {
            get => _language;
            set
            {
                // Ordinal string equality: a change of letter case counts as a new value and
                // raises Updated.
                if (_language == value)
                {
                    return;
                }
                _language = value;
                RaiseUpdated();
            }
        }

        public string DatabaseVersion
        {
            get => _databaseVersion;
            set
            {
                if (_databaseVersion == value)
                {
                    return;
                }
                _databaseVersion = value;
                RaiseUpdated();
            }
        }

        public bool IsExtendedApplicationMode
        {
            get => _isExtendedApplicationMode;
            set
            {
                if (_isExtendedApplicationMode == value)
                {
                    return;
                }
                _isExtendedApplicationMode = value;

                RaiseUpdated();
            }
        }

        public bool IsHintsDisabled
        {
            get => _isHintsDisabled;
            set
            {
                if (_isHintsDisabled == value)
                {
                    return;
                }
                _isHintsDisabled = value;
                RaiseUpdated();
            }
        }

        public bool WasVoiceCommandUsed
        {
            get => _wasVoiceCommandUsed;
            set
            {
                if (_wasVoiceCommandUsed == value)
                {
                    return;
                }

                _wasVoiceCommandUsed = value;
                RaiseUpdated();
            }
        }

        /// <summary>
        /// Has no effect when no handler is attached.
        /// </summary>
        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        public event Action<IUpdatable> Updated;
    }
}
