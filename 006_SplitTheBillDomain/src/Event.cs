/*
 * Models a gathering stored as a row of the Events table, owning its checks and persons. Adding a
 * check or person stamps it with this event's key and raises CheckAdded or PersonAdded. Removal by
 * key raises the matching removed event. Updated fires only when Name or Date change, not when
 * checks or persons change.
 */
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("Events")]
    public class Event : IEvent
    {
        private string _name;

        public event System.Action<ICheck> CheckAdded;
        public event System.Action<ICheck> CheckRemoved;
        public event System.Action<IPerson> PersonAdded;
        public event System.Action<IPerson> PersonRemoved;

        [PrimaryKey]
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();

        public Event()
        {
            // Runs the setter; _name starts null, so this value differs and is stored.
            Name = "New Event";
        }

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

        /// <summary>
        /// Defaults to the local time at which the object is created.
        /// </summary>
        private System.DateTime _date = System.DateTime.Now;
        public System.DateTime Date
        {
            get => _date;
            set
            {
                if (_date == value)
                {
                    return;
                }
                _date = value;
                RaiseUpdated();
            }
        }

        [Ignore]
        public List<ICheck> Checks
        {
            get => _checks;
            // Replaces the whole list without raising any event or stamping EventGuid on its
            // items.
            set => _checks = value;
        }

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<Check> ChecksList { get => _checks.Cast<Check>().ToList(); set => _checks = value.Cast<ICheck>().ToList(); }


        [Ignore]
        public List<IPerson> Persons
        {
            get => _persons;
            set => _persons = value;
        }

        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<Person> PersonsList { get => _persons.Cast<Person>().ToList(); set => _persons = value.Cast<IPerson>().ToList(); }

        private List<IPerson> _persons = new List<IPerson>();
        private List<ICheck> _checks = new List<ICheck>();

        public void AddCheck(ICheck check)
        {
            check.EventGuid = Guid;
            _checks.Add(check);
            OnCheckAdded(check);
        }

        public void RemovePerson(System.Guid guid)
        {
            // Only the first person with this key is removed. An unknown key is ignored and raises
            // no event.
            int indexOfPerson = _persons.FindIndex(person => person.Guid == guid);
            if (indexOfPerson < 0)
            {
                return;
            }

            IPerson person = _persons[indexOfPerson];
            _persons.RemoveAt(indexOfPerson);
            PersonRemoved?.Invoke(person);
        }

        public void RemoveCheck(System.Guid guid)
        {
            int indexOfCheck = _checks.FindIndex(check => check.Guid == guid);
            if (indexOfCheck < 0)
            {
                return;
            }

            ICheck check = _checks[indexOfCheck];
            _checks.RemoveAt(indexOfCheck);
            OnCheckRemoved(check);
        }

        public void AddPerson(IPerson person)
        {
            person.EventGuid = Guid;
            _persons.Add(person);
            PersonAdded?.Invoke(person);
        }

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        /// <summary>
        /// Holds no subscriptions or resources to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Derived types can override this to react when a check is added; the base version raises
        /// CheckAdded.
        /// </summary>
        protected virtual void OnCheckAdded(ICheck obj)
        {
            CheckAdded?.Invoke(obj);
        }

        protected virtual void OnCheckRemoved(ICheck obj)
        {
            CheckRemoved?.Invoke(obj);
        }
    }
}
