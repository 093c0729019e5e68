/*
 * Application-specific exception that passes an optional message to its ApplicationException base.
 */
using System;

namespace Branevik.WelmeLix
{
    public class WelmeLixException : ApplicationException
    {
        public WelmeLixException(string message)
            : base(message)
        {

        }

        public WelmeLixException()
            : base()
        {

        }
    }
}
