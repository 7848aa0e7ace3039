/*
 * Holds one caravan refresh row: an int id and three raw strings that LoadData reads in a fixed
 * sequence and returns unchanged.
 */
namespace Data.Beans
{
	public class t_caravan_refreshBean
	{
		private int m_t_id;
		
		public t_caravan_refreshBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string caravan{
			get;
			set;
		}
		
		public string refreshtime{
			get;
			set;
		}
		
		public string quantity{
			get;
			set;
		}
		/// <summary>
		/// One int then three strings; a null stream leaves t_id 0 and the strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				caravan = dis.ReadUTF();
				refreshtime = dis.ReadUTF();
				quantity = dis.ReadUTF();
			}
		}
	}
}
