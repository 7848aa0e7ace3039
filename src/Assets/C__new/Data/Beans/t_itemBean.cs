/*
 * Holds one item definition row. After the empty constructor, LoadData reads nineteen values from
 * the stream in a fixed mix of integers and strings. It writes the integers to backing fields and
 * the strings through the properties. The t_name and t_desc getters turn a stored numeric string
 * into language text through BeanFactory.getLanguageContent on each read, and fall back to the
 * stored string otherwise. The other string properties, such as the model and icon strings, return
 * exactly what was read.
 */
using System;

namespace Data.Beans
{
    public class t_itemBean
    {
        #region variables

        private int m_t_id;
        private int m_t_auto_use;
        private int m_t_type;
        /// <summary>
        /// Holds raw table text or a numeric language id; the t_name getter decides which when it
        /// is read.
        /// </summary>
        private string m_t_name;
        private int m_t_max;
        private int m_t_can_sell;
        private int m_t_sell_price;
        private string m_t_desc;
        private int m_t_quality;
        private int m_t_star;
        private int m_t_value;
        private int m_t_laiyuan_other;
        private int m_t_compound;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int t_auto_use
        {
            set { m_t_auto_use = value; }
            get { return m_t_auto_use; }
        }
        public int t_type
        {
            set { m_t_type = value; }
            get { return m_t_type; }
        }
        public string t_name
        {
            set { m_t_name = value; }
            get
            {
                // For example, a stored "305" parses and returns the language text for 305 when
                // that text is not empty, otherwise "305" itself. Non-numeric or null text is
                // returned unchanged.
                int idx;
                bool ret = Int32.TryParse(m_t_name, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_t_name;
                }
                return m_t_name;
            }
        }
        /// <summary>
        /// These five model and icon strings are auto-properties, read right after t_name, with no
        /// lookup.
        /// </summary>
        public string t_model_city { set; get; }
        public string t_model { set; get; }
        public string t_icon { set; get; }
        public string t_bg_icon { set; get; }
        public string t_tip_icon { set; get; }
        public int t_max
        {
            set { m_t_max = value; }
            get { return m_t_max; }
        }
        public int t_can_sell
        {
            set { m_t_can_sell = value; }
            get { return m_t_can_sell; }
        }
        public int t_sell_price
        {
            set { m_t_sell_price = value; }
            get { return m_t_sell_price; }
        }
        public string t_desc
        {
            set { m_t_desc = value; }
            // Same lookup and fallback rule as t_name.
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_t_desc, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_t_desc;
                }
                return m_t_desc;
            }
        }
        public int t_quality
        {
            set { m_t_quality = value; }
            get { return m_t_quality; }
        }
        public int t_star
        {
            set { m_t_star = value; }
            get { return m_t_star; }
        }
        public int t_value
        {
            set { m_t_value = value; }
            get { return m_t_value; }
        }
        /// <summary>
        /// Returned raw, unlike t_name and t_desc, even if it holds only digits.
        /// </summary>
        public string t_laiyuan_mission { set; get; }
        public int t_laiyuan_other
        {
            set { m_t_laiyuan_other = value; }
            get { return m_t_laiyuan_other; }
        }
        public int t_compound
        {
            set { m_t_compound = value; }
            get { return m_t_compound; }
        }

        #endregion
        #region functions

        public t_itemBean()
        {
        }

        /// <summary>
        /// A null stream returns early and leaves every field at its default.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            // Each read consumes the next value, so this order is the record layout: three
            // integers, six strings, three integers, a string, three integers, a string, then two
            // integers.
            m_t_id = dis.ReadInt();
            m_t_auto_use = dis.ReadInt();
            m_t_type = dis.ReadInt();
            // Strings go through the setters, which store them untranslated.
            t_name = dis.ReadUTF();
            t_model_city = dis.ReadUTF();
            t_model = dis.ReadUTF();
            t_icon = dis.ReadUTF();
            t_bg_icon = dis.ReadUTF();
            t_tip_icon = dis.ReadUTF();
            m_t_max = dis.ReadInt();
            m_t_can_sell = dis.ReadInt();
            m_t_sell_price = dis.ReadInt();
            t_desc = dis.ReadUTF();
            m_t_quality = dis.ReadInt();
            m_t_star = dis.ReadInt();
            m_t_value = dis.ReadInt();
            t_laiyuan_mission = dis.ReadUTF();
            m_t_laiyuan_other = dis.ReadInt();
            m_t_compound = dis.ReadInt();

            return;
        }

        #endregion
    }
}
