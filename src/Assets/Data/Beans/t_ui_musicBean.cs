/**
 * t_ui_musicBean.cs
 * 
 * desc: UI背景音乐
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
	/**
	 * UI背景音乐
	 * 
	 * 
	 **/
	public class t_ui_musicBean {
		private int m_t_id;//t_id 
		

		/** 默认构造函数 */
		public t_ui_musicBean(){
		}

		/** 字段t_id: t_id. */
		public int t_id {
			get{ return m_t_id; }
			set{ m_t_id = value; }
		}

		/** 字段t_music: 音乐路径. */
		public string t_music {
			get; set;
		}


		/// <summary>
		/// Reads the int id, then the music path string, which are the two values of one record in
		/// stream order; a null stream leaves both unset.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if (dis != null) {
				m_t_id = dis.ReadInt();
				t_music = dis.ReadUTF();
			}
		}
	}
}
