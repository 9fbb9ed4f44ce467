using System.Collections.Generic;

namespace spPlugInterrelate_Cmd
{
	/// <summary>
	/// 触发命令执行回调函数 - 需要传入的数据实体
	/// </summary>
	public class GARNEMEXOnCmdEntityData
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public GARNEMEXOnCmdEntityData()
		{
			// Content starts as an empty list so callers can add to it without a null check.
			Content = new List<object>();
		}

		public ResultValue ResultCode
		{
			get;
			set;
		}

		/// <summary>
		/// Percent is stored as given; no range is enforced here.
		/// </summary>
		public int Percent
		{
			get;
			set;
		}

		/// <summary>
		/// 返回的数据
		/// </summary>
		public IList<object> Content
		{
			get;
			set;
		}
	}
}
