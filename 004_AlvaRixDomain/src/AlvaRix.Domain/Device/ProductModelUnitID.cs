/*
 * Creates product-model-unit IDs as new random GUID strings.
 */
namespace AlvaRix.Domain
{
    public class ProductModelUnitID
    {
        public static string GetID()
        {
            return Guid.NewGuid().ToString();
        }
        
    }
}
