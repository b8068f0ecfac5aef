/*
 * Groups one repository per domain interface behind a single context. Consumers reach settings,
 * events, persons, checks, payment info, products, product maps and product-person positions
 * through one object, each repository exposing its Items collection.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Database
{
    public interface IDatabaseContext
    {
        IRepository<ISettings> SettingsRepository {get;}
        IRepository<IEvent> EventRepository { get; }
        IRepository<IPerson> PersonRepository { get; }
        IRepository<ICheck> CheckRepository { get; }
        IRepository<IPersonCheckPaymentInfo> PersonCheckPaymentInfoRepository { get; }
        IRepository<IProduct> ProductRepository { get; }
        IRepository<IProductPositionMap> ProductPositionMapRepository { get; }
        IRepository<IProductAndPersonPosition> ProductAndPersonPositionRepository { get; }
    }
}
