/*
 * Holds one recruit row with ids, numeric limits and times, localized name and grade text, and
 * many raw strings for buttons, discounts and weights. LoadData fills all twenty fields from a
 * binary stream in a fixed order. Only name and grade go through the BeanFactory language lookup,
 * on each read, and every other string is returned exactly as stored.
 */
namespace Data.Beans
{
	public class t_recruitBean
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

		private int m_position;
		public int position {
			get {
				return this.m_position;
			}
			set {
				this.m_position = value;
			}
		}

		/// <summary>
		/// Numeric stored text, e.g. "7001", is replaced by its language content when the lookup is
		/// not String.Empty. Anything else is returned as read.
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

		public string pic {
			get;
			set;
		}

		/// <summary>
		/// Uses the same numeric lookup and fallback as name.
		/// </summary>
		private string m_grade;
		public string grade {
			get {
				int status;
				bool ret = int.TryParse(m_grade, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_grade;
					} else {
						return content;
					}
				} else {
					return m_grade;
				}
			}
			set {
				this.m_grade = value;
			}
		}

		/// <summary>
		/// unlock, free and child are raw strings that are not split or validated here.
		/// </summary>
		public string unlock {
			get;
			set;
		}

		private int m_time;
		public int time {
			get {
				return this.m_time;
			}
			set {
				this.m_time = value;
			}
		}

		public string free {
			get;
			set;
		}

		private int m_limit;
		public int limit {
			get {
				return this.m_limit;
			}
			set {
				this.m_limit = value;
			}
		}

		private int m_daily;
		public int daily {
			get {
				return this.m_daily;
			}
			set {
				this.m_daily = value;
			}
		}

		public string button1 {
			get;
			set;
		}

		public string discount1 {
			get;
			set;
		}

		public string button2 {
			get;
			set;
		}

		public string discount2 {
			get;
			set;
		}

		public string bouns {
			get;
			set;
		}

		public string child {
			get;
			set;
		}

		/// <summary>
		/// The three weight strings are not parsed here; callers receive the stream text unchanged.
		/// </summary>
		public string weight_common {
			get;
			set;
		}

		public string weight_bouns {
			get;
			set;
		}

		public string weight_free {
			get;
			set;
		}

		/// <summary>
		/// Reads in stream order: three ints, name, pic, grade, unlock, an int, free, two ints,
		/// then nine strings from button1 to weight_free. Any change to this sequence must match
		/// the data file, or every later field is misread. A null stream leaves 0 and null
		/// everywhere.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_type = dis.ReadInt();
				m_position = dis.ReadInt();
				name = dis.ReadUTF();
				pic = dis.ReadUTF();
				grade = dis.ReadUTF();
				unlock = dis.ReadUTF();
				m_time = dis.ReadInt();
				free = dis.ReadUTF();
				m_limit = dis.ReadInt();
				m_daily = dis.ReadInt();
				button1 = dis.ReadUTF();
				discount1 = dis.ReadUTF();
				button2 = dis.ReadUTF();
				discount2 = dis.ReadUTF();
				bouns = dis.ReadUTF();
				child = dis.ReadUTF();
				weight_common = dis.ReadUTF();
				weight_bouns = dis.ReadUTF();
				weight_free = dis.ReadUTF();
			}
		}
	}

}
