/*
 * Holds one day gift row: an int id and day, a raw t_gift string, and a t_sort int, read by
 * LoadData in that sequence.
 */
namespace Data.Beans
{
	public class t_daygiftBean
	{
		private int m_t_id;
		private int m_t_day;
		private int m_t_sort;
		
		public t_daygiftBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int t_day{
			get { return m_t_day; }
			set { m_t_day = value; }
		}
		
		public string t_gift{
			get;
			set;
		}
		
		public int t_sort{
			get { return m_t_sort; }
			set { m_t_sort = value; }
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_day = dis.ReadInt();
				t_gift = dis.ReadUTF();
				m_t_sort = dis.ReadInt();
			}
		}
	}
}
