/*
 * Carries, as plain strings, what a script's Python function reports about a file; the Script
 * model parses each field out of tagged text in the function's result.
 */
using System;
namespace Obremex.Gather.Model.Dummy
{
	/// <summary>
	/// FileEntity:实体类 one file found by a script.
	/// </summary>
	[Serializable]
	public class FileEntity : Obremex.CommonLib.Architecture.ModelObject
	{
		public FileEntity()
		{}
		public string Id { get; set; }
		public string Name { get; set; }
		public string ShortName { get; set; }
		public string ExtName { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Stored exactly as the script wrote it; no date parsing happens.
		/// </summary>
		public string Time { get; set; }
		public string Url { get; set; }
		public string UrlBak { get; set; }
		public string Refer { get; set; }
		public string SecurityProtocol { get; set; }
		public string AutoJoinGroup { get; set; }
	}
}
