/*
 * Declares LoopPage as a serializable ModelObject with no members of its own.
 */
using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// LoopPage:实体类
	/// </summary>
	[Serializable]
	public class LoopPage : Obremex.CommonLib.Architecture.ModelObject
	{
		public LoopPage()
		{}
	}
}
