/*
 * Declares RequestHeader as a serializable ModelObject with no members of its own.
 */
using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// RequestHeader:实体类
	/// </summary>
	[Serializable]
	public class RequestHeader : Obremex.CommonLib.Architecture.ModelObject
	{
		public RequestHeader()
		{}
	}
}
