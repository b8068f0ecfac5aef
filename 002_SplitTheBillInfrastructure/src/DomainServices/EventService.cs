/*
 * Adds events to the event repository and removes an event with all its contents. Each check is
 * removed through ICheckService, then each person through IPersonService, then the event row.
 */
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure.DomainServices
{
    internal class EventService : IEventService
    {
        private readonly IDatabaseContext _databaseContext;
        private readonly ICheckService _checkService;
        private readonly IPersonService _personService;

        public EventService( IDatabaseContext databaseContext, 
            ICheckService checkService, 
            IPersonService personService )
        {
            _databaseContext = databaseContext;
            _checkService = checkService;
            _personService = personService;
        }

        public void Add( IEvent @event )
        {
            _databaseContext.EventRepository.Items.Add( @event );
        }

        public void Remove( IEvent @event )
        {
            // ToArray copies the list because CheckService.Remove calls RemoveCheck on this event
            // during the loop.
            foreach ( var check in @event.Checks.ToArray() )
                _checkService.Remove( @event, check );

            // Checks are already gone here, so PersonService.Remove has no checks to strip the
            // person from.
            foreach ( var person in @event.Persons.ToArray() )
                _personService.Remove( @event, person );

            _databaseContext.EventRepository.Items.Remove( @event );
        }
    }
}
