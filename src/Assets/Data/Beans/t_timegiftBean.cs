/**
 * t_timegiftBean.cs
 * 
 * desc: 限时礼包配置
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
	/**
	 * 限时礼包配置
	 * 
	 * 
	 **/
	public class t_timegiftBean {
		private int m_t_id;
		private int m_t_time;
		private int m_t_sort;
		

		/** 默认构造函数 */
		public t_timegiftBean(){
		}

		/** 字段t_id:
 礼包编号. */
		public int t_id {
			get{ return m_t_id; }
			set{ m_t_id = value; }
		}

		/** 字段t_time: 限时礼包的时间. */
		public int t_time {
			get{ return m_t_time; }
			set{ m_t_time = value; }
		}

		/** 字段t_gift: 所有的礼品. */
		public string t_gift {
			get; set;
		}

		/** 字段t_sort: 礼包大小排序. */
		public int t_sort {
			get{ return m_t_sort; }
			set{ m_t_sort = value; }
		}

		/// <summary>
		/// Reads id, time, the gift string and sort in that fixed order to match the record layout.
		/// t_gift is kept as raw text with no lookup. A null stream changes nothing.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if (dis != null) {
				m_t_id = dis.ReadInt();
				m_t_time = dis.ReadInt();
				t_gift = dis.ReadUTF();
				m_t_sort = dis.ReadInt();
			}
		}
	}
}
