/*
 * Extends the stored regex pattern model with range selection and matching. getRangeContent
 * chooses the text a pattern runs on. That is the start page, the loop page or the start url, or,
 * for any other RangeType, the text produced by another pattern of the same rule named by that
 * value. MatchOnce and Match then apply Pattern with options built by Tools.getOption. Both return
 * DefaultValue when Pattern is empty and a default exists.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Obremex.Gather.BLL;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.App;

namespace Obremex.Gather.Model
{	
	/// <summary>
	/// RegexPattern:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class RegexPattern:Obremex.Gather.Model.Dummy.RegexPattern
	{
		
		public RegexPattern()
		{
			
		}

        /// <summary>
        /// 获取范围内数据
        /// </summary>
        /// <param name="main_content">首页范围数据</param>
        /// <param name="page_content">列表页范围数据(当使用首页匹配地址时，此参数为空)</param>
        /// <returns></returns>
        public string getRangeContent(string startUrl,string main_content, string page_content)
        {
            string content = "";
            // StartAndLoopContent prefers page_content and falls back to main_content.
            // StartContent and LoopContent turn null into empty text.
            switch (this.RangeType)
            {
				case "StartAndLoopContent":
					content = string.IsNullOrEmpty(page_content) ? main_content : page_content;
					break;
				case "StartContent":
					content=string.IsNullOrEmpty(main_content)?"":main_content;
					break;
				case "LoopContent":
					content=string.IsNullOrEmpty(page_content)?"":page_content;
					break;
                case "StartUrl":
                    content = startUrl;
                    break;
                // Any other RangeType is taken as a pattern Number within RuleId. That pattern's
                // own range is resolved recursively and then matched once, so RangeType "P1"
                // yields P1's match on P1's range. A number with no pattern leaves the content
                // empty.
                default:
                    //否则需要根据编号，获取当前正则对应的数据，采用当前正则表达式匹配对应数据
                    Obremex.Gather.Model.RegexPattern rp = Obremex.Gather.BLL.RegexPattern.get_pattern_by_number(this.RuleId, this.RangeType);
                    //这是动态获取到的
                    if (rp != null)
                    {
                        //标记当前正则
                        string data = rp.getRangeContent(startUrl,main_content, page_content);
                        content = rp.MatchOnce(data);
                    }
                    break;
            }
            return content;
        }

        public string MatchOnce(string content)
        {
            //如果匹配方式为空,且有默认值,则直接输出
            if (string.IsNullOrEmpty(Pattern) && !string.IsNullOrEmpty(DefaultValue)) return DefaultValue;

            return RegexHelper.MatchOnce(content, this.Pattern, Tools.getOption(this.ResultSelect, this.MatchMode));
        }
        /// <summary>
        /// 采用当前正则表达式匹配地址
        /// </summary>
        /// <param name="content">实际文本</param>
        /// <returns>匹配地址</returns>
        public List<string> Match(string content)
        {
            List<string> nodes = new List<string>();
            //如果匹配方式为空,且有默认值,则直接输出
            if (string.IsNullOrEmpty(Pattern) && !string.IsNullOrEmpty(DefaultValue))
            {
                nodes.Add(DefaultValue);
                return nodes;
            }
            try
            {
                // First and Last keep at most one value. Last adds RightToLeft through getOption,
                // so Regex.Match finds the final match. Any other ResultSelect collects every
                // match.
                switch (this.ResultSelect)
                {
                    case "First":
                    case "Last":
                        Match nm = Regex.Match(content, this.Pattern, Tools.getOption(this.ResultSelect, this.MatchMode));
                        if (nm.Success)
                        {
                            nodes.Add(nm.Value);
                        }
                        break;
                    default:
                        MatchCollection mc = RegexHelper.Match(content, this.Pattern, Tools.getOption(this.ResultSelect, this.MatchMode));
                        foreach (Match item in mc)
                        {
                            nodes.Add(item.Value);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as an invalid pattern, are logged, and whatever was collected
                // is returned.
                Log.OutputException(ex);
            }
            return nodes;
        }
    }
}
