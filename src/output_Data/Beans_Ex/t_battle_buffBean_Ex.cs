/*
 * Holds one battle buff row: an id, a type, six text fields and two trailing integers. LoadData
 * reads them from a binary stream in a fixed order and stores the raw strings through the setters.
 * Every string property runs the same lookup on get. A value that int.TryParse accepts is used as
 * a language id for BeanFactory.getLanguageContent. The stored text is returned instead when
 * parsing fails or the lookup yields an empty string.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_battle_buffBean
    {
        private int m_t_id;
        private int m_type;
        private string m_obtainDesc;
        private string m_obtainTextColor;
        private string m_obtainValueColor;
        private string m_triggerDesc;
        private string m_triggerTextColor;
        private string m_triggerValueColor;
        private int m_triggerDescType;
        private int m_triggerValuePos;
        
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

      /// <summary>
      /// Example: stored "2051" parses, so the getter returns the language content for id 2051 if
      /// that content is non-empty, and "2051" itself otherwise. Stored "Gain shield" fails
      /// TryParse and comes back unchanged.
      /// </summary>
      public string obtainDesc
        {
                get
                {
                      int languageid = 0;
                      // TryParse allows whitespace and a sign, so " 12 " is looked up as id 12. A
                      // null stored value fails TryParse, and null is returned.
                      bool ret =  int.TryParse(m_obtainDesc,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          // Only an exactly empty result falls back; any other value from the
                          // lookup, null included, is returned to the caller.
                          if(content == string.Empty)
                          {
                             return m_obtainDesc;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_obtainDesc;
                        }
                }
                set
                {
                    m_obtainDesc = value;
                }
        }

      /// <summary>
      /// Color strings pass through the same lookup. One made only of digits is treated as a
      /// language id, while one with any other character, such as a leading '#', fails TryParse and
      /// is returned as stored.
      /// </summary>
      public string obtainTextColor
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_obtainTextColor,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          if(content == string.Empty)
                          {
                             return m_obtainTextColor;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_obtainTextColor;
                        }
                }
                set
                {
                    m_obtainTextColor = value;
                }
        }

      /// <summary>
      /// Same lookup as obtainTextColor: the stored text comes back whenever it is not an integer
      /// or its lookup result is empty.
      /// </summary>
      public string obtainValueColor
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_obtainValueColor,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          if(content == string.Empty)
                          {
                             return m_obtainValueColor;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_obtainValueColor;
                        }
                }
                set
                {
                    m_obtainValueColor = value;
                }
        }

      /// <summary>
      /// The lookup runs on every get and is not cached, so repeated reads repeat both the parse
      /// and the BeanFactory call.
      /// </summary>
      public string triggerDesc
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_triggerDesc,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          if(content == string.Empty)
                          {
                             return m_triggerDesc;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_triggerDesc;
                        }
                }
                set
                {
                    m_triggerDesc = value;
                }
        }

      /// <summary>
      /// Counterpart of obtainTextColor on the trigger side, with the same parse, lookup and
      /// fallback rules.
      /// </summary>
      public string triggerTextColor
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_triggerTextColor,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          if(content == string.Empty)
                          {
                             return m_triggerTextColor;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_triggerTextColor;
                        }
                }
                set
                {
                    m_triggerTextColor = value;
                }
        }

      /// <summary>
      /// Same rules again. Each of the six getters repeats the logic instead of sharing it, so
      /// editing one leaves the other five unchanged.
      /// </summary>
      public string triggerValueColor
        {
                get
                {
                      int languageid = 0;
                      bool ret =  int.TryParse(m_triggerValueColor,out languageid);
                      if(ret){
                          string content = BeanFactory.getLanguageContent(languageid);
                          if(content == string.Empty)
                          {
                             return m_triggerValueColor;
                          }else
                          {
                             return content;
                          }
                        }else
                        {
                             return m_triggerValueColor;
                        }
                }
                set
                {
                    m_triggerValueColor = value;
                }
        }

      public  int triggerDescType
        {
                get
                {
                    return m_triggerDescType;

                }
                set
                {
                    m_triggerDescType = value;

                }
        }

      public  int triggerValuePos
        {
                get
                {
                    return m_triggerValuePos;

                }
                set
                {
                    m_triggerValuePos = value;

                }
        }


      /// <summary>
      /// Stream order is int t_id, int type, then the six strings (obtain desc, text color, value
      /// color, then trigger desc, text color, value color), then two ints. Ints go straight to the
      /// backing fields, and strings go through setters that store the raw text. Any change in read
      /// order misassigns every later value. A null stream leaves the row at its defaults.
      /// </summary>
      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_type = dis.ReadInt();
                obtainDesc = dis.ReadUTF();
                obtainTextColor = dis.ReadUTF();
                obtainValueColor = dis.ReadUTF();
                triggerDesc = dis.ReadUTF();
                triggerTextColor = dis.ReadUTF();
                triggerValueColor = dis.ReadUTF();
                // The two trailing ints come after all six strings, not next to the type int.
                m_triggerDescType = dis.ReadInt();
                m_triggerValuePos = dis.ReadInt();
            }
        }
       
    }
}
