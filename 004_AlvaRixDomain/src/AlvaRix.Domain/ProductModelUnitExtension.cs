/*
 * Extension methods that build a property path from the unit's ProductID and a property name, then
 * either read that value from the unit or send a value for it through a Dispatcher.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
	public static class ProductModelUnitExtension
	{
		public static dynamic GetValueFromProprtyName
			(this ProductModelUnit productModelUnit,
			string propertyName)
		{
			var path = PropertyPath.CreatePath(productModelUnit.ProductID, propertyName);
			return productModelUnit.GetValue(path);
		}

		public static void DispatchFromProprtyName
			(this ProductModelUnit productModelUnit,
			Dispatcher dispatcher,
			string propertyName, object value)
		{
			var path = PropertyPath.CreatePath(productModelUnit.ProductID, propertyName);
			dispatcher.Dispatch(path, value);
		}
	}
}
