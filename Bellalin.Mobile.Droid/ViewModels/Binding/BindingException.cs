using System;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>A binding that cannot be made (unknown control/value pairing, bad expression).</summary>
    public class BindingException : Exception
    {
        public BindingException(string message) : base(message)
        {
        }

        public BindingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
