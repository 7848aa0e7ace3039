/*
 * Holds one exp row: an int id and exp read as a raw string. Here exp is a string, unlike the int
 * exp in t_exerciseBean.
 */
namespace Data.Beans
{
	public class t_expBean
	{
		private int m_t_id;
		
		public t_expBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string exp{
			get;
			set;
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				exp = dis.ReadUTF();
			}
		}
	}
}
