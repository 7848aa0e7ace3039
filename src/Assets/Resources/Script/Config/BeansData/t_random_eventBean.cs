/*
 * Holds one random event row: id, name, type, duration, a reward string and a description.
 * LoadData reads them in stream order: int, string, int, int, string, string. The name and
 * description getters translate numeric stored text into language content on every read and
 * otherwise fall back to the stored text.
 */
namespace Data.Beans
{
	public class t_random_eventBean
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
		/// A value such as "512" becomes BeanFactory.getLanguageContent(512) unless that lookup
		/// returns String.Empty, in which case "512" is returned. Text that fails int.TryParse,
		/// null included, comes back unchanged.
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

		private int m_type;
		public int type {
			get {
				return this.m_type;
			}
			set {
				this.m_type = value;
			}
		}

		private int m_durationtime;
		public int durationtime {
			get {
				return this.m_durationtime;
			}
			set {
				this.m_durationtime = value;
			}
		}

		/// <summary>
		/// Kept as the stream's raw string; nothing here parses it.
		/// </summary>
		public string eventreward {
			get;
			set;
		}

		/// <summary>
		/// Uses the same numeric lookup and fallback as name.
		/// </summary>
		private string m_eventdescription;
		public string eventdescription {
			get {
				int status;
				bool ret = int.TryParse(m_eventdescription, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_eventdescription;
					} else {
						return content;
					}
				} else {
					return m_eventdescription;
				}
			}
			set {
				this.m_eventdescription = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				name = dis.ReadUTF();
				m_type = dis.ReadInt();
				m_durationtime = dis.ReadInt();
				eventreward = dis.ReadUTF();
				eventdescription = dis.ReadUTF();
			}
		}
	}

}
