/*
 * Caches one error info per check, product and person, so every caller asking about the same
 * object shares the same validation state. Entries are created on first use under a static lock. A
 * product's error info is built with its check's error info, which is created first if needed.
 * ClearAsync swaps in empty maps at once and disposes the old error infos on a background task,
 * which removes the handlers they had added without blocking the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Validation
{
    public class DataErrorInfoProvider: IDataErrorInfoProvider
    {
        private static readonly object Object = new object();

        /// <summary>
        /// Keys use the domain objects' own equality.
        /// </summary>
        private Dictionary<IPerson, IPersonDataErrorInfo> _personXerrors = new Dictionary<IPerson, IPersonDataErrorInfo>();
        private Dictionary<ICheck, ICheckDataErrorInfo> _checkXerrors = new Dictionary<ICheck, ICheckDataErrorInfo>();
        private Dictionary<IProduct, IProductDataErrorInfo> _productXerrors = new Dictionary<IProduct, IProductDataErrorInfo>();

        public IProductDataErrorInfo GetProductError(ICheck check, IProduct product)
        {
            lock (Object)
            {
                ICheckDataErrorInfo checkError;
                if (!_checkXerrors.TryGetValue(check, out checkError))
                {
                    _checkXerrors[check] = checkError = new CheckDataErrorInfo(check);
                }
                IProductDataErrorInfo productError;
                // Products are keyed on their own, so a product first seen with one check keeps
                // that check's error info when it is later asked for with another.
                if (!_productXerrors.TryGetValue(product, out productError))
                {
                    _productXerrors[product] = productError = new ProductDataErrorInfo(check, product, checkError, this);
                }
                return productError;
            }
        }

        public IProductAndPersonPositionDataErrorInfo GetProductAndPositionError(ICheck check, IProductAndPersonPosition productAndPersonPosition)
        {
            var productError = GetProductError(check, productAndPersonPosition.Product);
            // Goes through GetProductError, so the product's error info and its check's error info
            // are created if they do not exist yet.
            return productError.GetPositionError(productAndPersonPosition);
        }

        public ICheckDataErrorInfo GetCheckError(ICheck check)
        {
            lock (Object)
            {
                ICheckDataErrorInfo checkError;
                if (!_checkXerrors.TryGetValue(check, out checkError))
                {
                    _checkXerrors[check] = checkError = new CheckDataErrorInfo(check);
                }
                return checkError;
            }
        }

        public IPersonDataErrorInfo GetPersonError(IPerson person)
        {
            lock (Object)
            {
                IPersonDataErrorInfo personError;
                if (!_personXerrors.TryGetValue(person, out personError))
                {
                    _personXerrors[person] = personError = new PersonDataErrorInfo(person);
                }
                return personError;
            }
        }

        public async Task ClearAsync()
        {
            var oldProductErrors = _productXerrors;
            var oldCheckErrors = _checkXerrors;
            var oldPersonErrors = _personXerrors;
            lock (Object)
            {
                _productXerrors = new Dictionary<IProduct, IProductDataErrorInfo>();
                _checkXerrors = new Dictionary<ICheck, ICheckDataErrorInfo>();
                _personXerrors = new Dictionary<IPerson, IPersonDataErrorInfo>();
            }
            // Disposal runs on a thread-pool task. Awaiting ClearAsync tells the caller when the
            // old handlers are gone.
            await Task.Factory.StartNew(() =>
                                        {
                                            DisposeErrors(oldProductErrors);
                                            DisposeErrors(oldCheckErrors);
                                            DisposeErrors(oldPersonErrors);
                                        });
        }

        /// <summary>
        /// Each value is disposed, then the map is emptied.
        /// </summary>
        private static void DisposeErrors<T, T2>(Dictionary<T, T2> errors) where T2 : IDisposable
        {
            foreach (var error in errors.Values)
            {
                error.Dispose();
            }
            errors.Clear();
        }
    }
}
