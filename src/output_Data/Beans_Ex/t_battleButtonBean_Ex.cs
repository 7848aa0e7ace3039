/*
 * Holds one row with an id, a picture string and a name. LoadData reads int, string, string, and
 * the name getter resolves a numeric stored name to localized text.
 */
using Data.IO;
using Data.Beans;

namespace Data.Beans
{
    public class t_battleButtonBean
    {
        private int m_t_id;
        private string m_name;
        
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

      public string pic
        {
                get;
                set;
        }

      /// <summary>
      /// If the stored name parses as an int, it is looked up with BeanFactory.getLanguageContent;
      /// an empty result or a non-numeric name returns the stored text. pic has no such lookup.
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


      /// <summary>
      /// The reads follow the stream's order, pic before name; swapping the two reads would swap
      /// their values. A null stream leaves both unset.
      /// </summary>
      public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                pic = dis.ReadUTF();
                name = dis.ReadUTF();
            }
        }
       
    }
}
