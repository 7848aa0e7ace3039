/*
 * Holds an id, a monster id and a gift string, read by LoadData as two ints and then one UTF
 * string; the gift text is kept unparsed, and a null stream leaves 0, 0 and null.
 */
namespace Data.Beans
{
	public class t_sign_inBean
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

		private int m_t_monster_id;
		public int t_monster_id {
			get {
				return this.m_t_monster_id;
			}
			set {
				this.m_t_monster_id = value;
			}
		}

		public string t_gift {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_monster_id = dis.ReadInt();
				t_gift = dis.ReadUTF();
			}
		}
	}

}
