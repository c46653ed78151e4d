/*
 * Declares BranchPage as a serializable ModelObject with no members of its own.
 */
using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// BranchPage:实体类
	/// </summary>
	[Serializable]
	public class BranchPage : Obremex.CommonLib.Architecture.ModelObject
	{
		public BranchPage()
		{}
	}
}
