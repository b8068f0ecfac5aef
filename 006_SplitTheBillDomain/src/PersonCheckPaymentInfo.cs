/*
 * Records how much one person paid toward one check and whether that payment is settled, stored in
 * the PersonCheckPaymentInfos table. The person is kept both as the related Person row and as its
 * key. Paid and IsPaid raise Updated only on a real change.
 */
using System;
using SplitTheBill.Domain.Interfaces;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SplitTheBill.Domain
{
    [Table("PersonCheckPaymentInfos")]
    public class PersonCheckPaymentInfo : IPersonCheckPaymentInfo
    {

        [PrimaryKey]
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();

        public PersonCheckPaymentInfo()
        {
        }

        /// <summary>
        /// Copies the keys of the person and the check. Only the person object itself is kept; the
        /// check is referenced by key alone.
        /// </summary>
        public PersonCheckPaymentInfo(IPerson person, ICheck check)
        {
            Person = person;
            PersonGuid = person.Guid;
            CheckGuid = check.Guid;
        }

        [ForeignKey(typeof(Check))]
        public System.Guid CheckGuid { get; set; }

        [ForeignKey(typeof(Person))]
        public System.Guid PersonGuid { get; set; }

        [ManyToOne(CascadeOperations = CascadeOperation.CascadeRead | CascadeOperation.CascadeInsert)]
        public Person PersonData { get; set; }

        /// <summary>
        /// The setter requires a non-null Person instance: another IPerson type fails the cast, and
        /// null fails when its Guid is read. It also keeps PersonGuid in step with the stored
        /// object.
        /// </summary>
        [Ignore]
        public IPerson Person { get => PersonData; set { PersonData = (Person)value; PersonGuid = PersonData.Guid; } }

        private double _paid;
        public double Paid
        {
            get
            {
                return _paid;
            }
            set
            {
                if (_paid == value)
                {
                    return;
                }
                _paid = value;
                RaiseUpdated();
            }
        }

        private bool _isPaid;
        public bool IsPaid
        {
            get
            {
                return _isPaid;
            }
            set
            {
                if (_isPaid == value)
                {
                    return;
                }
                _isPaid = value;
                RaiseUpdated();
            }
        }

        public event System.Action<IUpdatable> Updated;

        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
        }

        public void Dispose() { }

    }
}
