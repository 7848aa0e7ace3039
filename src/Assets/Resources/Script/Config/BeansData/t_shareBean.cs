/*
 * Holds one share row: id, a description, a type, an integer parameter and a reward string, read
 * by LoadData in that order. The description getter looks numeric stored text up as language
 * content on every read, while t_reward is returned raw.
 */
namespace Data.Beans
{
	public class t_shareBean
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

		/// <summary>
		/// A stored "45" returns BeanFactory.getLanguageContent(45), or "45" when that lookup is
		/// String.Empty. Non-numeric or null text is returned unchanged.
		/// </summary>
		private string m_t_desc;
		public string t_desc {
			get {
				int status;
				bool ret = int.TryParse(m_t_desc, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_t_desc;
					} else {
						return content;
					}
				} else {
					return m_t_desc;
				}
			}
			set {
				this.m_t_desc = value;
			}
		}

		private int m_t_type;
		public int t_type {
			get {
				return this.m_t_type;
			}
			set {
				this.m_t_type = value;
			}
		}

		private int m_t_param;
		public int t_param {
			get {
				return this.m_t_param;
			}
			set {
				this.m_t_param = value;
			}
		}

		public string t_reward {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_desc = dis.ReadUTF();
				m_t_type = dis.ReadInt();
				m_t_param = dis.ReadInt();
				t_reward = dis.ReadUTF();
			}
		}
	}

}
