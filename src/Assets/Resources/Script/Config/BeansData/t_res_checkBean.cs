/*
 * Holds an id, a resource name and two more strings, read by LoadData as int then three UTF
 * strings; a null stream leaves 0 and null, and the strings are kept exactly as read.
 */
namespace Data.Beans
{
	public class t_res_checkBean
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

		public string t_res_name {
			get;
			set;
		}

		public string t_md5_1 {
			get;
			set;
		}

		public string t_md5_2 {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_res_name = dis.ReadUTF();
				t_md5_1 = dis.ReadUTF();
				t_md5_2 = dis.ReadUTF();
			}
		}
	}

}
