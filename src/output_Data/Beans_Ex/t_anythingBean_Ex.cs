/*
 * Holds one row with an integer id, an integer value and a text string. LoadData reads them from
 * the binary stream as int, int, string in that order, and does nothing when the stream is null.
 * The text is returned as stored, with no language lookup.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_anythingBean
    {
        private int m_t_id;
        private int m_value;
        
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

      public int value
        {
                get
                {
                    return m_value;

                }
                set
                {
                    m_value = value;

                }
        }

      public string text
        {
                get;
                set;
        }


      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_value = dis.ReadInt();
                text = dis.ReadUTF();
            }
        }
       
    }
}
