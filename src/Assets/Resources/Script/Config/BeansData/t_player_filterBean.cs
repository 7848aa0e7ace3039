/*
 * Holds an id and a content string read from a binary stream as int then UTF string; a null stream
 * leaves 0 and null.
 */
namespace Data.Beans
{
	public class t_player_filterBean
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

		public string t_content {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_content = dis.ReadUTF();
			}
		}
	}

}
