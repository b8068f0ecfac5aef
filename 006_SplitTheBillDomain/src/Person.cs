/*
 * A participant of an event, stored in the Persons table and linked to its event by EventGuid.
 * Name and IsSharingEquallyByDefault raise Updated only when the value actually changes.
 */
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("Persons")]
    public class Person : IPerson
    {
        [ForeignKey(typeof(Event))]
        public System.Guid EventGuid { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                RaiseUpdated();
            }
        }

        public bool IsSharingEquallyByDefault
        {
            get => _isSharingEquallyByDefault;
            set
            {
                if (_isSharingEquallyByDefault == value)
                {
                    return;
                }
                _isSharingEquallyByDefault = value;
                RaiseUpdated();
            }
        }

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        private string _name = string.Empty;
        /// <summary>
        /// Defaults to true; ProductAndPersonPosition copies this into its own IsAllPersonsEqually
        /// when a position is created.
        /// </summary>
        private bool _isSharingEquallyByDefault = true;

        [PrimaryKey]
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();

        public Person()
        {
        }
    }
}
