/*
 * An exception whose Message appends the stored text to the default base message. The
 * parameterless constructor leaves that text null, so Message is then just the base message.
 */
using System;

namespace ZALRINIA.BLL
{
    public class InvalidArgumentException : Exception
    {
        private string _poruka;
        
        public override string Message
        {
            get
            {
                return base.Message + _poruka;
            }
        }

        public InvalidArgumentException(string poruka)
        {
            this._poruka = poruka;
        }

        public InvalidArgumentException()
            : base()
        {

        }
    }
}
