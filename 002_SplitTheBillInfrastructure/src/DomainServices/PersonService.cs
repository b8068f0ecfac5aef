/*
 * Manages a person's membership in an event. Adding a person registers them and, through
 * ICheckService, gives them positions and a payment in each existing check. Removing a person
 * strips their payment and positions from each check before detaching them from the event and
 * deleting the row. AddPersonIfNeed only registers the person by Guid and does not touch checks.
 */
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure.DomainServices
{
    internal class PersonService : IPersonService
    {
        private readonly IDatabaseContext _databaseContext;
        private readonly ICheckService _checkService;
        private readonly IProductAndPersonPositionService _productPositionService;

        public PersonService( IDatabaseContext databaseContext, 
            ICheckService checkService, 
            IProductAndPersonPositionService productPositionService )
        {
            _databaseContext = databaseContext;
            _checkService = checkService;
            _productPositionService = productPositionService;
        }

        public void AddPersonIfNeed( IPerson person )
        {
            _databaseContext.PersonRepository.Items.AddIfNeed( person, person.Guid );
        }

        public void AddPersonToEvent( IEvent @event, IPerson person )
        {
            @event.AddPerson( person );
            _databaseContext.PersonRepository.Items.Add( person );

            foreach ( var check in @event.Checks ) 
                _checkService.AddPersonToCheck( check, person );
        }

        public void Remove( IEvent @event, IPerson person )
        {
            foreach ( var check in @event.Checks )
            {
                // == on interface-typed values is reference equality, so only a payment holding
                // this same instance matches. At most the first match is removed.
                var paymentInfo = check.Payments.FirstOrDefault( info => info.Person == person );
                if ( paymentInfo != default )
                {
                    _databaseContext.PersonCheckPaymentInfoRepository.Items.Remove( paymentInfo );
                    check.RemovePayment( paymentInfo );
                }

                // Materialised to an array because the removal below edits the same Positions
                // collection.
                var positionsToRemove = check.ProductPositionMap.Positions
                                             .Where( position => position.Person == person )
                                             .ToArray();
                _productPositionService.RemoveProductAndPersonPositions( check, positionsToRemove );
            }

            // The person is detached only after every check has been cleared of them.
            @event.RemovePerson( person.Guid );
            _databaseContext.PersonRepository.Items.Remove( person );
        }
    }
}
