/*
 * Holds one row that links an id, a platform id and an item id to a platform item id string.
 * LoadData reads three ints and then one UTF string, an order that must match the stream layout. A
 * null stream leaves 0 and null.
 */
namespace Data.Beans
{
	public class t_platform_pay_idBean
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

		private int m_t_platform_id;
		public int t_platform_id {
			get {
				return this.m_t_platform_id;
			}
			set {
				this.m_t_platform_id = value;
			}
		}

		private int m_t_item_id;
		public int t_item_id {
			get {
				return this.m_t_item_id;
			}
			set {
				this.m_t_item_id = value;
			}
		}

		public string t_platform_item_id {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_platform_id = dis.ReadInt();
				m_t_item_id = dis.ReadInt();
				t_platform_item_id = dis.ReadUTF();
			}
		}
	}

}
