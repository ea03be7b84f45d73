/*
 * Pairs a predicate over entered text with the error message that goes with it. Both are settable
 * after construction and are not null-checked.
 */
using System;

namespace nortenia.Editor.Configuration.formWpf
{
    public class InputBoxValidator
    {
        public InputBoxValidator(Func<String, Boolean> delegateValidator, String messageError)
        {
            this.DelegateValidator = delegateValidator;
            this.MessageError = messageError;
        }
        public Func<String, Boolean> DelegateValidator { get; set; }
        public String MessageError { get; set; }
    }

}
