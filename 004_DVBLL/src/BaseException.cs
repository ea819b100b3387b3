/*
 * An exception base type with only a parameterless constructor, so for BaseException itself
 * Message returns the default base text.
 */
using System;

namespace ZALRINIA.BLL
{
    public class BaseException : Exception
    {
        public override string Message
        {
            get
            {
                return base.Message;
            }
        }

        public BaseException() { }
    }
}
