/*
 * Holds one chronicle row read from a DataInputStream: category, type, unlock and predecessors
 * ints, target and reward fields, a time, and three texts. LoadData fills them in one fixed
 * sequence after construction. The properties name, targetDescription and objectiveDescription
 * keep raw text and resolve numeric text through BeanFactory.getLanguageContent on every read. The
 * other strings, such as chronicletarget and targetReward, are returned as stored.
 */
namespace Data.Beans
{
	public class t_chronicleBean
	{
		private int m_t_id;
		/// <summary>
		/// Raw text for name; the getter decides on each read whether it is a language key.
		/// </summary>
		private string m_name;
		private int m_category;
		private int m_type;
		private int m_unlock;
		private int m_predecessors;
		private int m_targetValue;
		private int m_time;
		private int m_reward_range;
		private string m_targetDescription;
		private string m_objectiveDescription;
		
		public t_chronicleBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		/// <summary>
		/// Text that int.TryParse accepts is used as a key. For example, "3001" is looked up as
		/// 3001, while "Intro" or null is returned unchanged. An exactly empty lookup result
		/// returns the raw "3001".
		/// </summary>
		public string name{
			get
			{
				int cnID;
				if (int.TryParse(m_name, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_name;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_name;
				}
			}
			set { m_name = value; }
		}
		
		public int category{
			get { return m_category; }
			set { m_category = value; }
		}
		
		public int type{
			get { return m_type; }
			set { m_type = value; }
		}
		
		public int unlock{
			get { return m_unlock; }
			set { m_unlock = value; }
		}
		
		public int predecessors{
			get { return m_predecessors; }
			set { m_predecessors = value; }
		}
		
		/// <summary>
		/// Returned exactly as read; unlike targetDescription, it is never passed through the
		/// language lookup.
		/// </summary>
		public string chronicletarget{
			get;
			set;
		}
		
		public int targetValue{
			get { return m_targetValue; }
			set { m_targetValue = value; }
		}
		
		public string target_display{
			get;
			set;
		}
		
		public string openfunction{
			get;
			set;
		}
		
		public int time{
			get { return m_time; }
			set { m_time = value; }
		}
		
		public int reward_range{
			get { return m_reward_range; }
			set { m_reward_range = value; }
		}
		
		public string targetReward{
			get;
			set;
		}
		
		public string function_display{
			get;
			set;
		}
		
		/// <summary>
		/// Resolved like name: numeric text becomes a language key, and a non-numeric value or
		/// empty lookup returns the stored text.
		/// </summary>
		public string targetDescription{
			get
			{
				int cnID;
				if (int.TryParse(m_targetDescription, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_targetDescription;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_targetDescription;
				}
			}
			set { m_targetDescription = value; }
		}
		
		/// <summary>
		/// Same parse, look up and fall back sequence as name, applied to m_objectiveDescription.
		/// </summary>
		public string objectiveDescription{
			get
			{
				int cnID;
				if (int.TryParse(m_objectiveDescription, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_objectiveDescription;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_objectiveDescription;
				}
			}
			set { m_objectiveDescription = value; }
		}
		/// <summary>
		/// Reads 8 ints and 8 strings, interleaved exactly as the stream stores them. Moving one
		/// read gives later fields another field's data. A null stream leaves every field at 0 or
		/// null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				name = dis.ReadUTF();
				m_category = dis.ReadInt();
				m_type = dis.ReadInt();
				m_unlock = dis.ReadInt();
				m_predecessors = dis.ReadInt();
				chronicletarget = dis.ReadUTF();
				m_targetValue = dis.ReadInt();
				target_display = dis.ReadUTF();
				openfunction = dis.ReadUTF();
				m_time = dis.ReadInt();
				m_reward_range = dis.ReadInt();
				targetReward = dis.ReadUTF();
				function_display = dis.ReadUTF();
				targetDescription = dis.ReadUTF();
				objectiveDescription = dis.ReadUTF();
			}
		}
	}
}
