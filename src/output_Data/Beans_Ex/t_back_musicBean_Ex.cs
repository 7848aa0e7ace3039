/*
 * Holds one row made of an id and a music name. LoadData reads an int and then a string from the
 * stream, in that order, and reads nothing when the stream is null.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_back_musicBean
    {
        private int m_t_id;
        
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

      public string t_musicName
        {
                get;
                set;
        }


      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_musicName = dis.ReadUTF();
            }
        }
       
    }
}
