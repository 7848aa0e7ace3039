/*
 * Holds one channel row: an int id and two raw strings, t_system and t_name, filled by LoadData in
 * that sequence.
 */
namespace Data.Beans
{
	public class t_channelBean
	{
		private int m_t_id;
		
		public t_channelBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string t_system{
			get;
			set;
		}
		
		public string t_name{
			get;
			set;
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_system = dis.ReadUTF();
				t_name = dis.ReadUTF();
			}
		}
	}
}
