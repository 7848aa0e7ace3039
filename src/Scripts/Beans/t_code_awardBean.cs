/*
 * Holds one code award row: id, t_type, t_deal, a text, t_number and a raw t_item string, all read
 * by LoadData in a fixed sequence. Only t_text is resolved through BeanFactory.getLanguageContent,
 * and only when read.
 */
namespace Data.Beans
{
	public class t_code_awardBean
	{
		private int m_t_id;
		private int m_t_type;
		private int m_t_deal;
		private string m_t_text;
		private int m_t_number;
		
		public t_code_awardBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int t_type{
			get { return m_t_type; }
			set { m_t_type = value; }
		}
		
		public int t_deal{
			get { return m_t_deal; }
			set { m_t_deal = value; }
		}
		
		/// <summary>
		/// Numeric text such as "501" is looked up as key 501. Non-numeric text, null, or an
		/// exactly empty lookup result returns the stored value.
		/// </summary>
		public string t_text{
			get
			{
				int cnID;
				if (int.TryParse(m_t_text, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_t_text;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_t_text;
				}
			}
			set { m_t_text = value; }
		}
		
		public int t_number{
			get { return m_t_number; }
			set { m_t_number = value; }
		}
		
		public string t_item{
			get;
			set;
		}
		/// <summary>
		/// Three ints, the raw t_text, one int, then t_item; reordering shifts the later values. A
		/// null stream changes nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_type = dis.ReadInt();
				m_t_deal = dis.ReadInt();
				t_text = dis.ReadUTF();
				m_t_number = dis.ReadInt();
				t_item = dis.ReadUTF();
			}
		}
	}
}
