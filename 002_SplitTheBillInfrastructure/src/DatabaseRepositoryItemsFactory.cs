/*
 * Hands out repository item collections bound to one database, so every repository built from the
 * same factory reads and writes that database. Each collection starts empty until Invalidate loads
 * it.
 */
using SplitTheBill.Infrastructure.Database;

namespace SplitTheBill.Infrastructure
{
    public class DatabaseRepositoryItemsFactory: IRepositoryItemsFactory
    {
        private readonly ICalculatorDatabase _calculatorDatabase;

        public DatabaseRepositoryItemsFactory(ICalculatorDatabase calculatorDatabase)
        {
            _calculatorDatabase = calculatorDatabase;
        }

        public IRepositoryItems<TI> CreateItems<T, TI>() where T : Domain.Interfaces.IUpdatable, new()
                                                         where TI: Domain.Interfaces.IUpdatable
        {
            return new DatabaseRepositoryItemsCollection<T, TI>(_calculatorDatabase);
        }
    }
}
