/*
 * Model class for a request header, adding only an empty constructor to its Dummy base.
 */
using System;
namespace Obremex.Gather.Model
{	
	/// <summary>
	/// RequestHeader:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class RequestHeader:Obremex.Gather.Model.Dummy.RequestHeader
	{
		
		public RequestHeader()
		{
			
		}
    }
}
