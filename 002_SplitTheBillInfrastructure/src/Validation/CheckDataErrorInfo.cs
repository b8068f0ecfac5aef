/*
 * Validates a check in the background. The constructor and every change to the check, to its
 * payment list or to any payment queue a re-check, and these are chained so they run one after
 * another. Each re-check writes two messages under keys built for this check: one for a total that
 * does not match the paid payments, and one for a discount outside 0 to 100. An empty string means
 * no error. Dispose removes every handler the constructor added.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.LocalizedStrings;

namespace SplitTheBill.Infrastructure.Validation
{
    public class CheckDataErrorInfo: DataErrorInfoBase, ICheckDataErrorInfo
    {
        private readonly ICheck _check;
        private Task _invalidateTask = Task.FromResult(true);
        /// <summary>
        /// The keys are computed once, so every re-check overwrites the same two entries.
        /// </summary>
        private readonly string _checkSumErrorKey;
        private readonly string _discountErrorKey;

        public CheckDataErrorInfo(ICheck check)
        {
            _check = check;
            _checkSumErrorKey = ValidationErrorKeyExtensions.GetErrorKey(check, nameof(ICheck.TotalSumWithDiscount));
            _discountErrorKey = ValidationErrorKeyExtensions.GetErrorKey(check, nameof(ICheck.Discount));
            // Payments already present are subscribed here; later ones come through PaymentAdded.
            foreach (var payment in _check.Payments)
            {
                AddPaymentInfo(payment);
            }
            _check.Updated += OnCheckUpdated;
            _check.PaymentAdded += OnPaymentAdded;
            _check.PaymentRemoved += OnPaymentRemoved;
            InvalidateAsync();
        }

        private void InvalidateAsync()
        {
            // Chaining onto the previous task keeps re-checks in order, so the last one queued
            // writes the final messages.
            _invalidateTask = _invalidateTask.ContinueWith(task =>
                                 {
                                     var checkSumError = string.Empty;
                                     if (!IsValidCheck())
                                     {
                                         checkSumError = Resource.Sum_of_the_check_is_different_from_the_sum_of_payment;
                                     }
                                     SetErrorMessage(_checkSumErrorKey, checkSumError);

                                     var discountError = string.Empty;
                                     // With no discount, the discount message is cleared.
                                     if (_check.HasDiscount)
                                     {
                                         // For example, 0 and 100 pass, while 101 and -1 fail.
                                         if (_check.Discount > 100 || _check.Discount < 0)
                                         {
                                             discountError = Resource.Discrount_must_be_from_zero_to_100;
                                         }
                                     }
                                     SetErrorMessage(_discountErrorKey, discountError);
                                 });
        }

        private void AddPaymentInfo(IPersonCheckPaymentInfo paymentInfo)
        {
            paymentInfo.Updated += OnPaymentUpdated;
        }

        private void RemovePaymentInfo(IPersonCheckPaymentInfo paymentInfo)
        {
            paymentInfo.Updated -= OnPaymentUpdated;
        }

        private void OnPaymentRemoved(IPersonCheckPaymentInfo paymentInfo)
        {
            RemovePaymentInfo(paymentInfo);
            InvalidateAsync();
        }

        private void OnPaymentAdded(IPersonCheckPaymentInfo paymentInfo)
        {
            AddPaymentInfo(paymentInfo);
            InvalidateAsync();
        }

        private void OnPaymentUpdated(IUpdatable paymentInfo)
        {
            InvalidateAsync();
        }

        private void OnCheckUpdated(IUpdatable check)
        {
            InvalidateAsync();
        }

        public override void Invalidate()
        {
            InvalidateAsync();
        }

        private bool IsValidCheck()
        {
            // A check whose total is not above zero is not compared with its payments.
            if (!(_check.TotalSum > 0))
            {
                return true;
            }
            var checkSum = _check.TotalSumWithDiscount;
            // Only payments marked as paid count towards the paid sum.
            var paidSum = _check.Payments.Where(info => info.IsPaid).Sum(info => info.Paid);
            // A gap above one hundredth fails. For a total of 30, paid 20 + 9.995 differs by about
            // 0.005 and passes, but 20 + 9.9 differs by 0.1 and fails.
            if (Math.Abs(checkSum - paidSum) > 0.01)
            {
                return false;
            }
            return true;
        }

        public override void Dispose()
        {
            _check.Updated -= OnCheckUpdated;
            _check.PaymentAdded -= OnPaymentAdded;
            _check.PaymentRemoved -= OnPaymentRemoved;
            foreach (var payment in _check.Payments)
            {
                RemovePaymentInfo(payment);
            }
        }
    }
}
