/*
 * Holds an id and a description read from a stream as int then UTF string. The description getter
 * resolves numeric stored text, e.g. "20", through BeanFactory.getLanguageContent. It falls back
 * to the stored text when the lookup is String.Empty or the text is not an integer.
 */
namespace Data.Beans
{
	public class t_share_typeBean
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

		private string m_t_desc;
		public string t_desc {
			get {
				int status;
				bool ret = int.TryParse(m_t_desc, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_t_desc;
					} else {
						return content;
					}
				} else {
					return m_t_desc;
				}
			}
			set {
				this.m_t_desc = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_desc = dis.ReadUTF();
			}
		}
	}

}
