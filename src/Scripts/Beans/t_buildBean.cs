/*
 * Holds one row of build data read from a DataInputStream: costs and levels as ints, text fields,
 * and UI scale, offset and roll values. A caller creates the bean and then calls LoadData, which
 * fills every field from one fixed sequence of reads. Five text properties (name, desc, attention,
 * functionDesc1, functionDesc2) keep the raw stream text and resolve it through
 * BeanFactory.getLanguageContent each time they are read. All other string properties return
 * exactly what was read.
 */
namespace Data.Beans
{
	public class t_buildBean
	{
		private int m_t_id;
		/// <summary>
		/// Raw stream text for name: either literal text or a numeric language key, resolved only
		/// in the getter.
		/// </summary>
		private string m_name;
		private int m_level;
		private int m_levelCap;
		private int m_time;
		private int m_energy;
		private int m_titanium;
		private int m_crystal;
		private int m_H2;
		private int m_water;
		private string m_desc;
		private string m_attention;
		private int m_value1;
		private string m_functionDesc1;
		private int m_value2;
		private string m_functionDesc2;
		private int m_rollX_UI;
		private int m_rollY_UI;
		private int m_rollZ_UI;
		
		public t_buildBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		/// <summary>
		/// Only text that int.TryParse accepts is looked up. For example, "1001" becomes key 1001,
		/// while "Depot", null, or an out-of-range "99999999999" fails to parse and is returned
		/// unchanged. A lookup result exactly equal to string.Empty also falls back to the raw
		/// value, so the caller then sees "1001" itself.
		/// </summary>
		public string name{
			get
			{
				int cnID;
				if (int.TryParse(m_name, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_name;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_name;
				}
			}
			// Stores the raw value with no lookup, so every later read of name repeats the
			// language lookup.
			set { m_name = value; }
		}
		
		public int level{
			get { return m_level; }
			set { m_level = value; }
		}
		
		public int levelCap{
			get { return m_levelCap; }
			set { m_levelCap = value; }
		}
		
		public int time{
			get { return m_time; }
			set { m_time = value; }
		}
		
		public int energy{
			get { return m_energy; }
			set { m_energy = value; }
		}
		
		public int titanium{
			get { return m_titanium; }
			set { m_titanium = value; }
		}
		
		public int crystal{
			get { return m_crystal; }
			set { m_crystal = value; }
		}
		
		public int H2{
			get { return m_H2; }
			set { m_H2 = value; }
		}
		
		public int water{
			get { return m_water; }
			set { m_water = value; }
		}
		
		/// <summary>
		/// Resolved the same way as name. Numeric text is used as a language key, and non-numeric
		/// text or an empty lookup result returns the stored text.
		/// </summary>
		public string desc{
			get
			{
				int cnID;
				if (int.TryParse(m_desc, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_desc;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_desc;
				}
			}
			set { m_desc = value; }
		}
		
		/// <summary>
		/// Same parse, look up and fall back sequence as name, applied to m_attention.
		/// </summary>
		public string attention{
			get
			{
				int cnID;
				if (int.TryParse(m_attention, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_attention;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_attention;
				}
			}
			set { m_attention = value; }
		}
		
		public int value1{
			get { return m_value1; }
			set { m_value1 = value; }
		}
		
		/// <summary>
		/// Same lookup as name. By contrast, the numberDesc strings that follow are never passed
		/// through the language lookup.
		/// </summary>
		public string functionDesc1{
			get
			{
				int cnID;
				if (int.TryParse(m_functionDesc1, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_functionDesc1;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_functionDesc1;
				}
			}
			set { m_functionDesc1 = value; }
		}
		
		/// <summary>
		/// Returned exactly as read from the stream; no language lookup is applied.
		/// </summary>
		public string numberDesc11{
			get;
			set;
		}
		
		public string numberDesc12{
			get;
			set;
		}
		
		public int value2{
			get { return m_value2; }
			set { m_value2 = value; }
		}
		
		public string functionDesc2{
			get
			{
				int cnID;
				if (int.TryParse(m_functionDesc2, out cnID))
				{
					string tmpName = BeanFactory.getLanguageContent(cnID);
					if (tmpName == string.Empty)
					{
						return m_functionDesc2;
					}
					else
					{
						return tmpName;
					}
				}
				else
				{
					return m_functionDesc2;
				}
			}
			set { m_functionDesc2 = value; }
		}
		
		public string numberDesc21{
			get;
			set;
		}
		
		public string numberDesc22{
			get;
			set;
		}
		
		public string pic{
			get;
			set;
		}
		
		public string model{
			get;
			set;
		}
		
		/// <summary>
		/// Scale and offset values are kept as strings while the roll values are ints; this class
		/// does no numeric parsing of them.
		/// </summary>
		public string scaleX_UI{
			get;
			set;
		}
		
		public string scaleY_UI{
			get;
			set;
		}
		
		public string scaleZ_UI{
			get;
			set;
		}
		
		public string offsetX_UI{
			get;
			set;
		}
		
		public string offsetY_UI{
			get;
			set;
		}
		
		public string offsetZ_UI{
			get;
			set;
		}
		
		public int rollX_UI{
			get { return m_rollX_UI; }
			set { m_rollX_UI = value; }
		}
		
		public int rollY_UI{
			get { return m_rollY_UI; }
			set { m_rollY_UI = value; }
		}
		
		public int rollZ_UI{
			get { return m_rollZ_UI; }
			set { m_rollZ_UI = value; }
		}
		/// <summary>
		/// Reads 14 ints and 17 strings in the exact sequence the stream holds them. Swapping,
		/// adding or dropping one read gives every later field another field's data. A null stream
		/// leaves the bean untouched, so ints stay 0 and strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				// Goes through the name setter, which only stores the raw text; translation is
				// deferred to reads.
				name = dis.ReadUTF();
				m_level = dis.ReadInt();
				m_levelCap = dis.ReadInt();
				m_time = dis.ReadInt();
				m_energy = dis.ReadInt();
				m_titanium = dis.ReadInt();
				m_crystal = dis.ReadInt();
				m_H2 = dis.ReadInt();
				m_water = dis.ReadInt();
				desc = dis.ReadUTF();
				attention = dis.ReadUTF();
				m_value1 = dis.ReadInt();
				functionDesc1 = dis.ReadUTF();
				numberDesc11 = dis.ReadUTF();
				numberDesc12 = dis.ReadUTF();
				m_value2 = dis.ReadInt();
				functionDesc2 = dis.ReadUTF();
				numberDesc21 = dis.ReadUTF();
				numberDesc22 = dis.ReadUTF();
				pic = dis.ReadUTF();
				model = dis.ReadUTF();
				scaleX_UI = dis.ReadUTF();
				scaleY_UI = dis.ReadUTF();
				scaleZ_UI = dis.ReadUTF();
				offsetX_UI = dis.ReadUTF();
				offsetY_UI = dis.ReadUTF();
				offsetZ_UI = dis.ReadUTF();
				m_rollX_UI = dis.ReadInt();
				m_rollY_UI = dis.ReadInt();
				m_rollZ_UI = dis.ReadInt();
			}
		}
	}
}
