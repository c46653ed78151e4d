/*
 * Plain data model for a product record on top of the shared ModelObject base. It holds the
 * product name and number, a serial number, the website and purchase urls, the owning user, an
 * expiry, three custom text fields and a remark.
 */
using System;
namespace Obremex.OEM.Model.Dummy
{
	 
	/// <summary>
	/// Product:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Product : Obremex.CommonLib.Architecture.ModelObject
	{
		public Product()
		{}
		#region Model
		/// <summary>
		/// Each property reads and writes its backing field directly, with no checks or conversion.
		/// </summary>
		private string _productname;
		private string _productnumber;
		private string _serialnumber;
		private string _urlwebsite;
		private string _urlbuy;
		/// <summary>
		/// UserId starts at 0, ExpiredDate starts at the DateTime default value, and the string
		/// fields start null.
		/// </summary>
		private int _userid=0;
		private DateTime _expireddate;
		private string _custom1;
		private string _custom2;
		private string _custom3;
		private string _remark;
        public string ProductName
		{
			 get{ return _productname; }
			 set{ _productname=value;}
		}
        public string ProductNumber
		{
			 get{ return _productnumber; }
			 set{ _productnumber=value;}
		}
        public string SerialNumber
		{
			 get{ return _serialnumber; }
			 set{ _serialnumber=value;}
		}
        public string UrlWebSite
		{
			 get{ return _urlwebsite; }
			 set{ _urlwebsite=value;}
		}
        public string UrlBuy
		{
			 get{ return _urlbuy; }
			 set{ _urlbuy=value;}
		}
        public int UserId
		{
			 get{ return _userid; }
			 set{ _userid=value;}
		}
        public DateTime ExpiredDate
		{
			 get{ return _expireddate; }
			 set{ _expireddate=value;}
		}
        public string Custom1
		{
			 get{ return _custom1; }
			 set{ _custom1=value;}
		}
        public string Custom2
		{
			 get{ return _custom2; }
			 set{ _custom2=value;}
		}
        public string Custom3
		{
			 get{ return _custom3; }
			 set{ _custom3=value;}
		}
        public string Remark
		{
			 get{ return _remark; }
			 set{ _remark=value;}
		}
		#endregion Model

	}
}
