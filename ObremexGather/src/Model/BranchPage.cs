/*
 * Model class for a branch page, adding only an empty constructor to its Dummy base.
 */
using System;
namespace Obremex.Gather.Model
{	
	/// <summary>
    /// BranchPage:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class BranchPage:Obremex.Gather.Model.Dummy.BranchPage
	{
        public BranchPage()
		{

        }
    }
}
