/*
 * Person error holder with no checks of its own. Its messages are set from outside, for example by
 * position error infos that list it as a parent. Invalidate and Dispose do nothing.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Validation
{
    public class PersonDataErrorInfo: DataErrorInfoBase, IPersonDataErrorInfo
    {
        private readonly IPerson _person;

        public PersonDataErrorInfo(IPerson person)
        {
            _person = person;
        }

        public override void Invalidate()
        {
        }

        public override void Dispose()
        {
        }
    }
}
