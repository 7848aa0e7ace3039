/*
 * Holds one exercise row: two ints, t_id and exp, read in that sequence by LoadData; a null stream
 * leaves both 0.
 */
namespace Data.Beans
{
	public class t_exerciseBean
	{
		private int m_t_id;
		private int m_exp;
		
		public t_exerciseBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int exp{
			get { return m_exp; }
			set { m_exp = value; }
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_exp = dis.ReadInt();
			}
		}
	}
}
