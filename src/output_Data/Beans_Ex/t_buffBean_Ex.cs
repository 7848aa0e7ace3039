/*
 * Holds one buff row: an id, a name and five integer settings read from a binary stream. LoadData
 * fills them in a fixed order. The name getter swaps a numeric stored name for localized text from
 * BeanFactory.getLanguageContent.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_buffBean
    {
        private int m_t_id;
        private string m_name;
        private int m_type;
        private int m_damageType;
        private int m_damageTarget;
        private int m_buffTarget;
        private int m_inBattle;
        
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
      /// Example: stored "305" returns the language content for id 305, unless that content is
      /// empty, in which case "305" is returned. A stored non-numeric name is returned unchanged.
      /// The lookup repeats on each get.
      /// </summary>
      public string name
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_name,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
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

      public int type
        {
                get
                {
                    return m_type;

                }
                set
                {
                    m_type = value;

                }
        }

      public int damageType
        {
                get
                {
                    return m_damageType;

                }
                set
                {
                    m_damageType = value;

                }
        }

      public int damageTarget
        {
                get
                {
                    return m_damageTarget;

                }
                set
                {
                    m_damageTarget = value;

                }
        }

      public int buffTarget
        {
                get
                {
                    return m_buffTarget;

                }
                set
                {
                    m_buffTarget = value;

                }
        }

      public int inBattle
        {
                get
                {
                    return m_inBattle;

                }
                set
                {
                    m_inBattle = value;

                }
        }


      /// <summary>
      /// Layout: int t_id, string name, then type, damageType, damageTarget, buffTarget and
      /// inBattle as ints. name goes through its setter and is stored raw, while the ints go
      /// straight to the backing fields. Reordering any read misassigns the rest. A null stream
      /// leaves the defaults.
      /// </summary>
      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                name = dis.ReadUTF();
                m_type = dis.ReadInt();
                m_damageType = dis.ReadInt();
                m_damageTarget = dis.ReadInt();
                m_buffTarget = dis.ReadInt();
                // inBattle is kept as an int, so any integer from the stream is preserved instead
                // of being narrowed to true or false.
                m_inBattle = dis.ReadInt();
            }
        }
       
    }
}
