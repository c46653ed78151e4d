/*
 * Declares ResultCache as a serializable ModelObject with no members of its own.
 */
using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// ResultCache:实体类
	/// </summary>
	[Serializable]
	public class ResultCache : Obremex.CommonLib.Architecture.ModelObject
	{
		public ResultCache()
		{}
	}
}
