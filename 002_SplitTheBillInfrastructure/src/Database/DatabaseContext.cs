/*
 * Builds one Repository per domain table from a shared IRepositoryItemsFactory. Each is exposed
 * through its domain interface, so services handle ISettings, IEvent and the rest rather than the
 * stored classes. All eight are created in the constructor and are get-only, so a context keeps
 * the same instances for its lifetime.
 */
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;


namespace SplitTheBill.Infrastructure.Database
{
   public class DatabaseContext : IDatabaseContext
   {
      public DatabaseContext( IRepositoryItemsFactory repositoryItemsFactory )
      {
         // The first type argument is the stored class and the second is the interface that
         // callers see.
         SettingsRepository = new Repository<Settings, ISettings>( repositoryItemsFactory );
         EventRepository = new Repository<Event, IEvent>( repositoryItemsFactory );
         PersonRepository = new Repository<Person, IPerson>( repositoryItemsFactory );
         CheckRepository = new Repository<Check, ICheck>( repositoryItemsFactory );
         PersonCheckPaymentInfoRepository =
            new Repository<PersonCheckPaymentInfo, IPersonCheckPaymentInfo>( repositoryItemsFactory );
         ProductRepository = new Repository<Product, IProduct>( repositoryItemsFactory );
         ProductPositionMapRepository = new Repository<ProductPositionMap, IProductPositionMap>( repositoryItemsFactory );
         ProductAndPersonPositionRepository =
            new Repository<ProductAndPersonPosition, IProductAndPersonPosition>( repositoryItemsFactory );
      }

      public IRepository<ISettings> SettingsRepository { get; }
      public IRepository<IEvent> EventRepository { get; }
      public IRepository<IPerson> PersonRepository { get; }
      public IRepository<ICheck> CheckRepository { get; }
      public IRepository<IPersonCheckPaymentInfo> PersonCheckPaymentInfoRepository { get; }
      public IRepository<IProduct> ProductRepository { get; }
      public IRepository<IProductPositionMap> ProductPositionMapRepository { get; }
      public IRepository<IProductAndPersonPosition> ProductAndPersonPositionRepository { get; }
   }
}
