/*
 * Holds an id and an integer switch value, read by LoadData in that order; the switch is not
 * reduced to a bool, and a null stream leaves both at 0.
 */
namespace Data.Beans
{
	public class t_server_functionBean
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

		private int m_t_switch;
		public int t_switch {
			get {
				return this.m_t_switch;
			}
			set {
				this.m_t_switch = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_switch = dis.ReadInt();
			}
		}
	}

}
