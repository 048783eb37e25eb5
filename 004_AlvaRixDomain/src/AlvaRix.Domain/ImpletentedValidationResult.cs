/*
 * Collects the names of targets reported as not implemented, in a list that can be added to but is
 * kept private.
 */
namespace AlvaRix.Domain
{
	public class ImpletentedValidationResult
	{
		public ImpletentedValidationResult()
		{}
		#region プロパティ
		private List<string> NotImplementedTargets { get; set; } = new List<string>();
		#endregion

		public void Add(string notImplementedTarget)
		{
			NotImplementedTargets.Add(notImplementedTarget);
		}
	}
}
