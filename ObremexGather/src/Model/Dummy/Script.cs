using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// Script:实体类 the source of one script of a rule.
	/// </summary>
	[Serializable]
	public class Script : Obremex.CommonLib.Architecture.ModelObject
	{
		public Script()
		{}
		public string ID { get; set; }
		public string RuleId { get; set; }
		/// <summary>
		/// Names the script within its rule, e.g. "sys".
		/// </summary>
		public string BizCode { get; set; }
		public string Caption { get; set; }
		public string Action { get; set; }
		public int Order { get; set; }
		public string ScriptLanguage { get; set; }
		public string SourceCode { get; set; }
		public int VIPLevel { get; set; }
	}
}
