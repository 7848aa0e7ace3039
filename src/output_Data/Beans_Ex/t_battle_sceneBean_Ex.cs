/*
 * Holds one battle scene row: an id, a coordinate string, a quantity and a name. LoadData reads
 * int, string, int, string in that order and reads nothing on a null stream. Both strings are
 * plain auto-properties returned exactly as read, with no language lookup.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_battle_sceneBean
    {
        private int m_t_id;
        private int m_quantity;
        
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

      public string coordinate
        {
                get;
                set;
        }

      public int quantity
        {
                get
                {
                    return m_quantity;

                }
                set
                {
                    m_quantity = value;

                }
        }

      public string name
        {
                get;
                set;
        }


      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                coordinate = dis.ReadUTF();
                m_quantity = dis.ReadInt();
                name = dis.ReadUTF();
            }
        }
       
    }
}
