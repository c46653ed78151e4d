using System;
using System.Collections.Generic;
namespace Obremex.Gather.Model
{
	/// <summary>
	/// Rule:实体类 a website template: its identity and its regular expressions.
	/// </summary>
	[Serializable]
	public class Rule
	{
		public Rule()
		{
			cacheListRegexPatternDataGroup = new List<RegexPattern>();
			cacheListRegexPatternDetachValue = new List<RegexPattern>();
		}
		public string Number { get; set; }
		/// <summary>
		/// The name shown to the user.
		/// </summary>
		public string Caption { get; set; }
		/// <summary>
		/// A TemplateType name of the program, e.g. "Spider".
		/// </summary>
		public string Type { get; set; }
		public string MinAppVersion { get; set; }
		public string SettingShowName { get; set; }
		public string UserInputText { get; set; }
		/// <summary>
		/// Patterns that say how the content is read: "json:name", "count:regex" or a plain regex.
		/// </summary>
		public List<RegexPattern> cacheListRegexPatternDataGroup { get; set; }
		/// <summary>
		/// Patterns whose matches become the values of an entity, keyed by their Number.
		/// </summary>
		public List<RegexPattern> cacheListRegexPatternDetachValue { get; set; }
	}
}
