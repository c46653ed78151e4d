using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// RegexPattern:实体类 one regular expression of a rule and how its result is used.
	/// </summary>
	[Serializable]
	public class RegexPattern : Obremex.CommonLib.Architecture.ModelObject
	{
		public RegexPattern()
		{}
		/// <summary>
		/// Number of the rule that holds this pattern.
		/// </summary>
		public string RuleId { get; set; }
		/// <summary>
		/// Key of the extracted value, and the name other patterns give in RangeType.
		/// </summary>
		public string Number { get; set; }
		/// <summary>
		/// StartAndLoopContent, StartContent, LoopContent, StartUrl, or the Number of another pattern.
		/// </summary>
		public string RangeType { get; set; }
		public string Pattern { get; set; }
		public string DefaultValue { get; set; }
		/// <summary>
		/// First, Last or All.
		/// </summary>
		public string ResultSelect { get; set; }
		/// <summary>
		/// SingleLine or MultiLine.
		/// </summary>
		public string MatchMode { get; set; }
		/// <summary>
		/// One rule per line: "old new" or "old".
		/// </summary>
		public string Replace { get; set; }
		/// <summary>
		/// JavaScript with a function run(value).
		/// </summary>
		public string JSCode { get; set; }
		/// <summary>
		/// 1 when the value is a file to download.
		/// </summary>
		public int IsNeedDownload { get; set; }
	}
}
