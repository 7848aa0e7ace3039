/*
 * Holds one event card row: an int id and a raw card string, both filled by LoadData.
 */
namespace Data.Beans
{
	public class t_event_cardBean
	{
		private int m_t_id;
		
		public t_event_cardBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string card{
			get;
			set;
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				card = dis.ReadUTF();
			}
		}
	}
}
