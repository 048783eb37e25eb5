/*
 * Declares creators that build objects from variable arguments under a key, and providers that
 * pick a creator from an XML element.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
	public interface ICreator
	{
		string Key { get; }

		/// <summary>
		/// 入力により変化する場合に対応するために、引数は可変長とする
		/// </summary>
		/// <param name="args">引数</param>
		/// <returns>何かしらのインスタンス</returns>
		object CreateObject(params object[] args);
	}

	internal interface ICreatableCreator
	{
		ICreator GetCreator(XElement menuElement);
	}

	public interface IGettableCreator
	{
		ICreator GetCreator(XElement settingItem1Element);
	}
}
