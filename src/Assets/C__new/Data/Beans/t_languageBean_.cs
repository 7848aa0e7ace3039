/*
 * Holds one language row: an integer id followed by fifteen text columns, one per language
 * property, with chinese1 last. LoadData runs after the empty constructor and reads the id, then
 * each string in the declared order, so the column order in the data must match. A null stream
 * leaves everything at zero and null. The properties store and return text as is, with no lookup
 * or fallback.
 */
namespace Data.Beans
{
    public class t_languageBean
    {
        #region variables

        private int m_t_id;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string chinese { set; get; }
        public string english { set; get; }
        public string russian { set; get; }
        public string french { set; get; }
        public string german { set; get; }
        public string spanish { set; get; }
        public string italian { set; get; }
        public string arabic { set; get; }
        public string portuguese { set; get; }
        public string finnish { set; get; }
        public string swedish { set; get; }
        public string norwegian { set; get; }
        public string japanese { set; get; }
        public string korean { set; get; }
        public string chinese1 { set; get; }

        #endregion
        #region functions
        public t_languageBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            // Fifteen ReadUTF calls follow the id. Adding a language anywhere but the end would
            // shift every later column.
            m_t_id = dis.ReadInt();
            chinese = dis.ReadUTF();
            english = dis.ReadUTF();
            russian = dis.ReadUTF();
            french = dis.ReadUTF();
            german = dis.ReadUTF();
            spanish = dis.ReadUTF();
            italian = dis.ReadUTF();
            arabic = dis.ReadUTF();
            portuguese = dis.ReadUTF();
            finnish = dis.ReadUTF();
            swedish = dis.ReadUTF();
            norwegian = dis.ReadUTF();
            japanese = dis.ReadUTF();
            korean = dis.ReadUTF();
            chinese1 = dis.ReadUTF();
        }

        #endregion
    }
}
