/*
 * Error info that copies every message it sets into each parent given at construction, under the
 * same key, before storing it itself. A parent's HasErrors therefore also reflects its children's
 * errors. With no parents, it behaves like DataErrorInfoBase.
 */
namespace SplitTheBill.Infrastructure.Validation
{
    public abstract class DataErrorInfoWithParent: DataErrorInfoBase
    {
        private readonly IDataErrorInfo[] _parentDataErrorInfos;

        protected DataErrorInfoWithParent(params IDataErrorInfo[] parentDataErrorInfos)
        {
            _parentDataErrorInfos = parentDataErrorInfos;
        }

        public override void SetErrorMessage(string key, string message)
        {
            foreach (var parentDataErrorInfo in _parentDataErrorInfos)
            {
                // A parent that is itself a DataErrorInfoWithParent passes the message on to its
                // own parents.
                parentDataErrorInfo.SetErrorMessage(key, message);
            }
            base.SetErrorMessage(key, message);
        }
    }
}
