/*
 * Holds one item row read from a binary stream: id, type and icon as ints, a name, chinesename and
 * an integer reward. LoadData reads them in that order. The name getter resolves a numeric stored
 * value through BeanFactory language content on each read, while chinesename is returned raw.
 */
namespace Data.Beans
{
	public class t_propBean
	{
		private int m_t_id;
		public int t_id {
			get {
				return this.m_t_id;
			}
			set {
				this.m_t_id = value;
			}
		}

		private int m_type;
		public int type {
			get {
				return this.m_type;
			}
			set {
				this.m_type = value;
			}
		}

		private int m_icon;
		public int icon {
			get {
				return this.m_icon;
			}
			set {
				this.m_icon = value;
			}
		}

		/// <summary>
		/// Stored text such as "300" is looked up as language id 300. An empty lookup result, or
		/// non-numeric text, returns the stored string.
		/// </summary>
		private string m_name;
		public string name {
			get {
				int status;
				bool ret = int.TryParse(m_name, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_name;
					} else {
						return content;
					}
				} else {
					return m_name;
				}
			}
			set {
				this.m_name = value;
			}
		}

		public string chinesename {
			get;
			set;
		}

		private int m_reward;
		public int reward {
			get {
				return this.m_reward;
			}
			set {
				this.m_reward = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_type = dis.ReadInt();
				m_icon = dis.ReadInt();
				name = dis.ReadUTF();
				chinesename = dis.ReadUTF();
				m_reward = dis.ReadInt();
			}
		}
	}

}
