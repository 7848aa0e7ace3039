/*
 * Holds one caravan table row read from a binary stream. LoadData fills the fields from the stream
 * in a fixed order. On every read, the name getter turns a numeric stored name into localized text
 * through BeanFactory.getLanguageContent, and falls back to the stored text.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_Interstellar_caravanBean
    {
        private int m_t_id;
        private string m_name;
        private int m_grade;
        private int m_troopsnumber;
        private int m_troopslv_Client;
        private int m_troopslv_Server;
        private int m_durationtime;
        private int m_elementId;
        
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
       /// The setter stores the raw value. Translation happens only in the getter, which runs the
       /// lookup on each get and caches nothing.
       /// </summary>
       public string name
        {
                get
                {
                      int languageid = 0;
                      // int.TryParse accepts surrounding whitespace and a leading sign, so "1203"
                      // and " -7" are treated as language ids. "Caravan" or a null value fails to
                      // parse and is returned as stored.
                      bool ret =  int.TryParse(m_name,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          // Only an exactly empty result falls back to the stored text; any other
                          // result, null included, is returned as is.
                          if(content == string.Empty)
                          {
                             return m_name;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_name;
                        }
                }
                set
                {
                    m_name = value;
                }
        }

       public int grade
        {
                get
                {
                    return m_grade;

                }
                set
                {
                    m_grade = value;

                }
        }

       public int troopsnumber
        {
                get
                {
                    return m_troopsnumber;

                }
                set
                {
                    m_troopsnumber = value;

                }
        }

       public int troopslv_Client
        {
                get
                {
                    return m_troopslv_Client;

                }
                set
                {
                    m_troopslv_Client = value;

                }
        }

       public int troopslv_Server
        {
                get
                {
                    return m_troopslv_Server;

                }
                set
                {
                    m_troopslv_Server = value;

                }
        }

       public int durationtime
        {
                get
                {
                    return m_durationtime;

                }
                set
                {
                    m_durationtime = value;

                }
        }

       public string reward
        {
                get;
                set;
        }

       public string modelname
        {
                get;
                set;
        }

       public  int elementId
        {
                get
                {
                    return m_elementId;

                }
                set
                {
                    m_elementId = value;

                }
        }


       /// <summary>
       /// Reads, in this exact order: int, string, five ints, two strings, int. The order must
       /// match the stream's layout, because moving or dropping a read shifts every later field. A
       /// null stream leaves all fields at their defaults.
       /// </summary>
       public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                // Goes through the name setter, so the raw stream text is stored untranslated.
                name = dis.ReadUTF();
                m_grade = dis.ReadInt();
                m_troopsnumber = dis.ReadInt();
                m_troopslv_Client = dis.ReadInt();
                m_troopslv_Server = dis.ReadInt();
                m_durationtime = dis.ReadInt();
                reward = dis.ReadUTF();
                modelname = dis.ReadUTF();
                m_elementId = dis.ReadInt();
            }
        }
       
    }
}
