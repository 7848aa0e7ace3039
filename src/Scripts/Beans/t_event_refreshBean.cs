/*
 * Holds one event refresh row: an int id and two raw strings, evt and refreshtime, read in that
 * sequence by LoadData.
 */
namespace Data.Beans
{
	public class t_event_refreshBean
	{
		private int m_t_id;
		
		public t_event_refreshBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string evt{
			get;
			set;
		}
		
		public string refreshtime{
			get;
			set;
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				evt = dis.ReadUTF();
				refreshtime = dis.ReadUTF();
			}
		}
	}
}
