namespace Data.Beans
{
    public class t_iconListBean
    {
        #region variables

        private int m_t_id;
        private int m_typeId;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string pic { set; get; }
        public string type { set; get; }
        public int typeId
        {
            set { m_typeId = value; }
            get { return m_typeId; }
        }

        #endregion
        #region function

        public t_iconListBean()
        {
        }

        /// <summary>
        /// Reads t_id, pic, type, typeId in this order, which must match the record. A null stream
        /// leaves the bean unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            pic = dis.ReadUTF();
            type = dis.ReadUTF();
            m_typeId = dis.ReadInt();
        }

        #endregion
    }
}
