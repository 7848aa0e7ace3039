/*
 * Holds an id, a name and an integer limit, read by LoadData as int, string, int; that order must
 * match the stream, and a null stream leaves the defaults.
 */
namespace Data.Beans
{
	public class t_platformlimitBean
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

		public string t_name {
			get;
			set;
		}

		private int m_t_limit;
		public int t_limit {
			get {
				return this.m_t_limit;
			}
			set {
				this.m_t_limit = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_limit = dis.ReadInt();
			}
		}
	}

}
