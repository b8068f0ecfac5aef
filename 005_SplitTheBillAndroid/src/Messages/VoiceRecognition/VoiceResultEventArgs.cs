/*
 * Carries the outcome of one voice recognition attempt as a success flag and the list of matched
 * strings.
 */
using System.Collections.Generic;

namespace SplitTheBill.Android.Messages.VoiceRecognition
{
    public class VoiceResultEventArgs
    {
        public VoiceResultEventArgs(bool isSuccess, IList<string> matches)
        {
            IsSuccess = isSuccess;
            Matches = matches;
        }

        /// <summary>
        /// Matches is an empty list from this constructor, never null.
        /// </summary>
        public VoiceResultEventArgs(bool isSuccess) : this(isSuccess, new List<string>())
        {
        }

        public IList<string> Matches { get; }
        public bool IsSuccess { get; }
    }
}
