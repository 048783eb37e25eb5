/*
 * Returns true only for two exact, case-sensitive product names, and false for any other string or
 * for null.
 */
namespace AlvaRix.Domain
{
    public class SendingBitmapBodyGroupFactory : ISendingBitmapBodyGroupFactory
    {
        public bool ContainsKey(string productName)
        {
            //DummyBitmap のみをapplyしているため、具体的な条件はダミー

            if (productName == "MSD-V41U") 
            {
                return true;            
            }

            if (productName == "MSD-42U")
            {
                return true;
            }

            return false;

        }
    }
}
