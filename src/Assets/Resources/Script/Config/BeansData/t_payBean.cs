/*
 * Holds one row of a payment table read from a binary stream: integer ids and amounts, an icon,
 * two description texts and one price string per currency. LoadData fills every field in a fixed
 * order. The two description getters turn a numeric stored value into language text through
 * BeanFactory on every read.
 */
namespace Data.Beans
{
	public class t_payBean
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

		public string product_id {
			get;
			set;
		}

		private int m_type;
		public int type {
			get {
				return this.m_type;
			}
			set {
				this.m_type = value;
			}
		}

		private int m_diamond;
		public int diamond {
			get {
				return this.m_diamond;
			}
			set {
				this.m_diamond = value;
			}
		}

		private int m_firstgift;
		public int firstgift {
			get {
				return this.m_firstgift;
			}
			set {
				this.m_firstgift = value;
			}
		}

		private int m_nextgift;
		public int nextgift {
			get {
				return this.m_nextgift;
			}
			set {
				this.m_nextgift = value;
			}
		}

		public string icon {
			get;
			set;
		}

		/// <summary>
		/// Holds the raw value from the stream; the getter never changes it. For a stored value
		/// such as "2045", the getter returns BeanFactory.getLanguageContent(2045), or "2045"
		/// itself when that lookup returns String.Empty. Text that fails int.TryParse, null
		/// included, is returned as stored.
		/// </summary>
		private string m_desc_fitst;
		public string desc_fitst {
			get {
				int status;
				bool ret = int.TryParse(m_desc_fitst, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_desc_fitst;
					} else {
						return content;
					}
				} else {
					return m_desc_fitst;
				}
			}
			set {
				this.m_desc_fitst = value;
			}
		}

		/// <summary>
		/// Same lookup and fallback as desc_fitst, applied to the second description string.
		/// </summary>
		private string m_desc_next;
		public string desc_next {
			get {
				int status;
				bool ret = int.TryParse(m_desc_next, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_desc_next;
					} else {
						return content;
					}
				} else {
					return m_desc_next;
				}
			}
			set {
				this.m_desc_next = value;
			}
		}

		/// <summary>
		/// Prices stay as the stream's strings and are never parsed here, so any format or empty
		/// value passes through unchanged.
		/// </summary>
		public string price_cny {
			get;
			set;
		}

		public string price_usd {
			get;
			set;
		}

		public string price_gbp {
			get;
			set;
		}

		public string price_krw {
			get;
			set;
		}

		public string price_jpy {
			get;
			set;
		}

		public string price_twd {
			get;
			set;
		}

		public string price_eur {
			get;
			set;
		}

		public string price_hkd {
			get;
			set;
		}

		/// <summary>
		/// Reads 17 values in the order the binary layout stores them: id, product id, four ints,
		/// icon, two descriptions, then eight prices. Adding, removing or reordering a read shifts
		/// every later field. A null stream leaves all fields at their defaults, 0 and null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				product_id = dis.ReadUTF();
				m_type = dis.ReadInt();
				m_diamond = dis.ReadInt();
				m_firstgift = dis.ReadInt();
				m_nextgift = dis.ReadInt();
				icon = dis.ReadUTF();
				desc_fitst = dis.ReadUTF();
				desc_next = dis.ReadUTF();
				price_cny = dis.ReadUTF();
				price_usd = dis.ReadUTF();
				price_gbp = dis.ReadUTF();
				price_krw = dis.ReadUTF();
				price_jpy = dis.ReadUTF();
				price_twd = dis.ReadUTF();
				price_eur = dis.ReadUTF();
				price_hkd = dis.ReadUTF();
			}
		}
	}

}
