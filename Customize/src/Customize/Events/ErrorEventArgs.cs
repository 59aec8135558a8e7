/*
 * Carries an exception and a message along with an error event. The constructor sets both, and
 * either can be replaced through its property.
 */
using System;

namespace Customize.Events
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception exception;
        private String message="";

        public ErrorEventArgs(Exception e, String message)
        {
            this.exception = e;
            this.message = message;
        }

        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }

        public String Message
        {
            get { return message; }
            set { message = value; }
        }

    }
}
