/*
 * Builds the converter group for a product model. Create reads the model's key from the
 * product-and-key pairs and has the fetcher factory create a fetcher for the unit. It then
 * instantiates the IJSONConverterGroupFactory implementation whose Key equals that key, passing it
 * the fetcher, and asks it for the group. SetDependency and SetModelSeriesJSONFetcherFactory must
 * both run before Create.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

public class IDKJSONConverterGroupFactory:IProductAndKeyPairsDependency,IModelSeriesJSONFetcherFactoryDependency{
	public string Tag => "ConverterGroup";

	dynamic ProductAndKeyPairs{get;set;}
	ModelSeriesJSONFetcherFactory ModelSeriesJSONFetcherFactory{get;set;}

	public IDKJSONConverterGroup Create(ProductModelUnit productModelUnit){
		var productModel = productModelUnit.ProductModel;
		var key = GetKey(productModel);

		var modelSeriesJSONFetcher = ModelSeriesJSONFetcherFactory.Create(productModelUnit);
		var factory = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IJSONConverterGroupFactory>("Key",key,modelSeriesJSONFetcher);
		return factory.Create();
	}

	public void SetDependency(dynamic productAndKeyPairs){
		this.ProductAndKeyPairs = productAndKeyPairs;
	}

	public void SetModelSeriesJSONFetcherFactory(ModelSeriesJSONFetcherFactory modelSeriesJSONFetcherFactory){
		this.ModelSeriesJSONFetcherFactory = modelSeriesJSONFetcherFactory;
	}

	/// <summary>
	/// Collects the Key of every IJSONConverterGroupFactory implementation that does not appear in
	/// keys.
	/// </summary>
	public ImpletentedValidationResult ValidateKeys(string[] keys){
		var factories = TypeHelper.GetImplementInstances<IJSONConverterGroupFactory>();
		var result = new ImpletentedValidationResult();
		foreach(var impletentedInstance in factories){
			var typeName = impletentedInstance.Key;
			if(!keys.Any(s=>s==impletentedInstance.Key))result.Add(typeName);
		}
		return result;
	}

	/// <summary>
	/// Takes the first pair whose Product equals the model and reads its entry under Tag,
	/// "ConverterGroup".
	/// </summary>
	string GetKey(string product){
		Func<dynamic,bool> predicate = data=>data.Product==product;
		return (string)DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, predicate)[Tag];
	}
}
