/*
 * Holds one battle effect row: an id, a name and fifteen integer settings. LoadData fills them
 * from a binary stream in a fixed order. The name here is a plain auto-property with no language
 * lookup, so it returns exactly the stored text.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_battle_effectBean
    {
        /// <summary>
        /// Backing fields for the integer columns. The properties below read and write them
        /// directly, and LoadData assigns them without going through the setters.
        /// </summary>
        private int m_t_id;
        private int m_effectTarget;
        private int m_hangType;
        private int m_handleType;
        private int m_liveTime;
        private int m_isdelete;
        private int m_hitType;
        private int m_flyAction;
        private int m_flySpeed;
        private int m_bulletNum;
        private int m_interval;
        private int m_scalex;
        private int m_scaley;
        private int m_scalez;
        private int m_hitEft;
        private int m_skillShowTime;
        
      public int t_id
        {
                get
                {
                    return m_t_id;

                }
                set
                {
                    m_t_id = value;

                }
        }

      /// <summary>
      /// Stored and returned exactly as read; a numeric name is not resolved through
      /// BeanFactory.getLanguageContent.
      /// </summary>
      public string name
        {
                get;
                set;
        }

      public int effectTarget
        {
                get
                {
                    return m_effectTarget;

                }
                set
                {
                    m_effectTarget = value;

                }
        }

      public int hangType
        {
                get
                {
                    return m_hangType;

                }
                set
                {
                    m_hangType = value;

                }
        }

      public int handleType
        {
                get
                {
                    return m_handleType;

                }
                set
                {
                    m_handleType = value;

                }
        }

      public int liveTime
        {
                get
                {
                    return m_liveTime;

                }
                set
                {
                    m_liveTime = value;

                }
        }

      public int isdelete
        {
                get
                {
                    return m_isdelete;

                }
                set
                {
                    m_isdelete = value;

                }
        }

      public int hitType
        {
                get
                {
                    return m_hitType;

                }
                set
                {
                    m_hitType = value;

                }
        }

      public int flyAction
        {
                get
                {
                    return m_flyAction;

                }
                set
                {
                    m_flyAction = value;

                }
        }

      public int flySpeed
        {
                get
                {
                    return m_flySpeed;

                }
                set
                {
                    m_flySpeed = value;

                }
        }

      public int bulletNum
        {
                get
                {
                    return m_bulletNum;

                }
                set
                {
                    m_bulletNum = value;

                }
        }

      public int interval
        {
                get
                {
                    return m_interval;

                }
                set
                {
                    m_interval = value;

                }
        }

      /// <summary>
      /// scalex, scaley and scalez are stored as separate ints and read one after another in x, y,
      /// z order. Nothing here converts them to another type.
      /// </summary>
      public int scalex
        {
                get
                {
                    return m_scalex;

                }
                set
                {
                    m_scalex = value;

                }
        }

      public int scaley
        {
                get
                {
                    return m_scaley;

                }
                set
                {
                    m_scaley = value;

                }
        }

      public int scalez
        {
                get
                {
                    return m_scalez;

                }
                set
                {
                    m_scalez = value;

                }
        }

      public int hitEft
        {
                get
                {
                    return m_hitEft;

                }
                set
                {
                    m_hitEft = value;

                }
        }

      public int skillShowTime
        {
                get
                {
                    return m_skillShowTime;

                }
                set
                {
                    m_skillShowTime = value;

                }
        }


      /// <summary>
      /// Layout: int t_id, string name, then fifteen ints from effectTarget through skillShowTime,
      /// in the order of the backing fields. The stream carries no field names, so inserting,
      /// removing or reordering a read shifts every value after it. A column added to the data
      /// needs a read at the matching position. A null stream leaves all fields at their defaults.
      /// </summary>
      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                // The only string read; it sits second, between t_id and effectTarget.
                name = dis.ReadUTF();
                m_effectTarget = dis.ReadInt();
                m_hangType = dis.ReadInt();
                m_handleType = dis.ReadInt();
                m_liveTime = dis.ReadInt();
                // isdelete is read as an int like the others, not as a bool, so callers see
                // whatever integer the stream held.
                m_isdelete = dis.ReadInt();
                m_hitType = dis.ReadInt();
                m_flyAction = dis.ReadInt();
                m_flySpeed = dis.ReadInt();
                m_bulletNum = dis.ReadInt();
                m_interval = dis.ReadInt();
                m_scalex = dis.ReadInt();
                m_scaley = dis.ReadInt();
                m_scalez = dis.ReadInt();
                m_hitEft = dis.ReadInt();
                // Last read of the row. Each read consumes the next value from the stream, so a
                // caller reading several rows from one stream depends on this read count staying
                // exact.
                m_skillShowTime = dis.ReadInt();
            }
        }
       
    }
}
