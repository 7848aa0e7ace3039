/**
 * t_taskBean.cs
 * 
 * desc: 任务完成度配置
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
	/**
	 * 任务完成度配置
	 * 
	 * 
	 **/
	public class t_taskBean {
		private int m_t_id;//t_id 
		private string m_name;//任务名称
		private int m_category;//任务类别
		private int m_type;//任务类型
		private int m_unlock;//解锁等级
		/// <summary>
		/// The two predecessor columns hold task ids as plain ints, and this class does not check
		/// them against any other row.
		/// </summary>
		private int m_predecessors1;//前置任务1
		private int m_predecessors2;//前置任务2
		private string m_taskDescription;//任务描述:2000新增
		
		
		/** 默认构造函数 */
		public t_taskBean(){
		}
		
		/** 字段t_id: t_id. */
		public int t_id {
			get{ return m_t_id; }
			set{ m_t_id = value; }
		}

		/** 字段name: 任务名称. */
		public string name {
			// A stored value that parses as an int is used as a language key. For example, "42"
			// becomes the text BeanFactory.getLanguageContent(42) returns, unless that text is
			// empty, in which case "42" is returned. Any other text, or null, comes back as
			// stored.
			get{ 
				int tmp;
				bool b = int.TryParse(m_name, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					if(tmp_str == string.Empty) {
						return m_name;
					} else {
						return tmp_str;
					}
				} else {
					return m_name;
				}
			}
			set{ m_name = value; }
		}

		/** 字段category: 任务类别. */
		public int category {
			get{ return m_category; }
			set{ m_category = value; }
		}

		/** 字段type: 任务类型. */
		public int type {
			get{ return m_type; }
			set{ m_type = value; }
		}

		/** 字段unlock: 解锁等级. */
		public int unlock {
			get{ return m_unlock; }
			set{ m_unlock = value; }
		}

		/** 字段predecessors1: 前置任务1. */
		public int predecessors1 {
			get{ return m_predecessors1; }
			set{ m_predecessors1 = value; }
		}

		/** 字段predecessors2: 前置任务2. */
		public int predecessors2 {
			get{ return m_predecessors2; }
			set{ m_predecessors2 = value; }
		}

		/** 字段target: 任务目标. */
		public string target {
			get; set;
		}

		/** 字段taskValue: 任务参数. */
		public string taskValue {
			get; set;
		}

		/** 字段taskShowValue: 达成显示值. */
		public string taskShowValue {
			get; set;
		}

		/** 字段objectiveDescription: 任务目标:2000新增. */
		public string objectiveDescription {
			get; set;
		}

		/** 字段taskDescription: 任务描述:2000新增. */
		public string taskDescription {
			// Uses the same lookup as name. The other string columns, such as target, taskValue
			// and taskReward, are returned exactly as read.
			get{ 
				int tmp;
				bool b = int.TryParse(m_taskDescription, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					if(tmp_str == string.Empty) {
						return m_taskDescription;
					} else {
						return tmp_str;
					}
				} else {
					return m_taskDescription;
				}
			}
			set{ m_taskDescription = value; }
		}

		/** 字段taskReward: 任务奖励. */
		public string taskReward {
			get; set;
		}


		/// <summary>
		/// Fills all thirteen columns in stream order: seven leading values (t_id, name, then five
		/// ints), followed by six UTF strings. Each read consumes the next bytes, so the order must
		/// match the data file. Assigning name and taskDescription here stores the raw text;
		/// translation happens only in their getters, on every read.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if (dis != null) {
				m_t_id = dis.ReadInt();//t_id 
				name = dis.ReadUTF();//任务名称
				m_category = dis.ReadInt();//任务类别
				m_type = dis.ReadInt();//任务类型
				m_unlock = dis.ReadInt();//解锁等级
				m_predecessors1 = dis.ReadInt();//前置任务1
				m_predecessors2 = dis.ReadInt();//前置任务2
				target = dis.ReadUTF();//任务目标
				taskValue = dis.ReadUTF();//任务参数
				taskShowValue = dis.ReadUTF();//达成显示值
				objectiveDescription = dis.ReadUTF();//任务目标:2000新增
				taskDescription = dis.ReadUTF();//任务描述:2000新增
				taskReward = dis.ReadUTF();//任务奖励
			}
		}
	}
}
