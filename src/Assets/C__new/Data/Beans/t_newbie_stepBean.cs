/*
 * Holds one step record: an id, a describe string, and prefab, sound and guider strings. LoadData
 * reads them in that order after construction. The describe getter turns a numeric stored value
 * into language text through BeanFactory.getLanguageContent on every read and falls back to the
 * stored string, while the other three strings come back raw.
 */
using System;

namespace Data.Beans
{
    public class t_newbie_stepBean
    {
        #region variables

        private int m_t_id;
        private string m_describe;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string describe
        {
            set { m_describe = value; }
            get
            {
                // For example, "900" returns the text for id 900 if it is not empty, otherwise
                // "900"; non-numeric text is unchanged.
                int idx;
                bool ret = Int32.TryParse(m_describe, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_describe;
                }
                return m_describe;
            }
        }
        public string prefab { set; get; }
        public string sound { set; get; }
        public string guider { set; get; }

        #endregion
        #region functions
        public t_newbie_stepBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            describe = dis.ReadUTF();
            prefab = dis.ReadUTF();
            sound = dis.ReadUTF();
            guider = dis.ReadUTF();
        }
        #endregion
    }
}
