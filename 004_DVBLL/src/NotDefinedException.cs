/*
 * A BaseException subtype whose Message returns only the text given to the constructor, replacing
 * the default base message.
 */
namespace ZALRINIA.BLL
{
    public class NotDefinedException : BaseException
    {
        private string _poruka;

        public NotDefinedException(string poruka)
        {
            _poruka = poruka;
        }

        public override string Message
        {
            get
            {
                return _poruka;
            }
        }
    }
}
