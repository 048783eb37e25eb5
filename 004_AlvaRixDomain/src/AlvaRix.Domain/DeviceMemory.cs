/*
 * One numbered memory slot for a device. Save stores a copy of a ProductModelUnit made through the
 * injected factory, along with a name and a tag. Recall packs the caller's settings, the stored
 * copy, the property names, the slot number and a tag into a RecallActionPayload, and hands it to
 * the injected recall action. Memory stays null until Save has been called.
 */
namespace AlvaRix.Domain
{
	public class DeviceMemory
	{
		#region プロパティ
		/// <summary>
		/// 本体から取得した登録情報をクラス化する為のフォルダの作成者
		/// </summary>
		private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
		public BRIVIRIO.Product.ProductModelUnit Memory { get; private set; }
		public int Number { get; private set; }
		public string Name { get; private set; }
		public object Tag { get; private set; }
		public string[] PropertyNames { get; private set; }
		private Action<RecallActionPayload> RecallAction { get; set; }
		#endregion

		#region コンストラクタ
		public DeviceMemory(
			IProductModelUnitCreatable productModelUnitCreatable,
			int number,
			string[] propertyNames,
			Action<RecallActionPayload> recallAction)
		{
			ProductModelUnitCreatable = productModelUnitCreatable;
			Number = number;
			PropertyNames = propertyNames;
			RecallAction = recallAction;
		}
		#endregion

		#region インスタンスメソッド
		/// <summary>
		/// 保存行為とフォルダの生成
		/// </summary>
		/// <param name="productModelUnit"></param>
		/// <param name="name"></param>
		/// <param name="tag"></param>
		public void Save(BRIVIRIO.Product.ProductModelUnit productModelUnit,
			string name = "",object tag = null)
		{
			// A new unit of the same model and version is created and filled through Copy, instead
			// of keeping a reference to the argument.
			var pmu = ProductModelUnitCreatable.Create(
				productModelUnit.ProductModel, productModelUnit.Version, null);
			pmu.Copy(productModelUnit);
			Memory = pmu;
			Name = name;
			Tag = tag;
		}

		/// <summary>
		/// 呼び出すアクションの内容を実行する
		/// </summary>
		/// <param name="productModelUnit"></param>
		/// <param name="tag"></param>
		public void Recall(BRIVIRIO.Product.ProductModelUnit productModelUnit, object tag = null)
		{
			var payload = new RecallActionPayload(
				productModelUnit, Memory, PropertyNames, Number, tag);
			RecallAction(payload);
		}
		#endregion
	}
}
