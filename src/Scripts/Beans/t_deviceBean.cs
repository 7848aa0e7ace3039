/*
 * Holds one device row: an int id, a raw t_device_name string and an int t_type, filled by
 * LoadData in that sequence.
 */
namespace Data.Beans
{
	public class t_deviceBean
	{
		private int m_t_id;
		private int m_t_type;
		
		public t_deviceBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public string t_device_name{
			get;
			set;
		}
		
		public int t_type{
			get { return m_t_type; }
			set { m_t_type = value; }
		}
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_device_name = dis.ReadUTF();
				m_t_type = dis.ReadInt();
			}
		}
	}
}
