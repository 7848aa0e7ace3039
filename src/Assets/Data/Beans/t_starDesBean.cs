/**
 * t_starDesBean.cs
 * 
 * desc: 星球布局配置表
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
    /// <summary>
    /// Holds one row of the star layout table: int and string fields filled in stream order by
    /// LoadData, with name translated through the language table when it is read.
    /// </summary>
    public class t_starDesBean {
        private int m_t_id;//星球类型和ID
        private string m_name;//星球名称
        /// <summary>
        /// Kept as a raw int and returned as stored; unlike name, this class does not look it up in
        /// the language table.
        /// </summary>
        private int m_describe;//星球描述
        private int m_xLength;//X轴长度
        private int m_yLength;//Y轴长度
        private int m_type;//星球类型
        private int m_maxCityCount;//理论最大资源数量

        /** 默认构造函数 */
        public t_starDesBean() {
        }

        /** 字段t_id: 星球类型和ID. */
        public int t_id {
            get {return m_t_id;}
            set {m_t_id = value;}
        }

        /** 字段name: 星球名称. */
        public string name {
            // A stored name that parses as an int is treated as a language key. For example,
            // "1001" returns BeanFactory.getLanguageContent(1001), or "1001" itself if that lookup
            // gives an empty string. Non-numeric text is returned unchanged, and a null value
            // fails the parse and comes back as null.
            get { 
                int tmp;
                bool b = int.TryParse(m_name, out tmp);
                if(b) {
                    string tmp_str = BeanFactory.getLanguageContent(tmp);
                    if(tmp_str == string.Empty) {
                        return m_name;
                    } else {
                        return tmp_str;
                    }
                } else {
                    return m_name;
                }
            }
            set { m_name = value; }
        }

        /** 字段describe: 星球描述. */
        public int describe {
            get {return m_describe;}
            set {m_describe = value;}
        }

        /** 字段icon: 星球图标路径. */
        public string icon {get; set;}

        /** 字段xLength: X轴长度. */
        public int xLength {
            get {return m_xLength;}
            set {m_xLength = value;}
        }

        /** 字段yLength: Y轴长度. */
        public int yLength {
            get {return m_yLength;}
            set {m_yLength = value;}
        }

        /** 字段quantity: 每个资源类型的最大数量. */
        public string quantity {get; set;}

        /** 字段coordinate: 临近星球类型和坐标. */
        public string coordinate {get; set;}

        /** 字段type: 星球类型. */
        public int type {
            get {return m_type;}
            set {m_type = value;}
        }

        /** 字段maxCityCount: 理论最大资源数量. */
        public int maxCityCount {
            get {return m_maxCityCount;}
            set {m_maxCityCount = value;}
        }

        /// <summary>
        /// Reads the ten fields in the exact order the binary record stores them, with ints and UTF
        /// strings interleaved. Moving or dropping one read shifts every later field. A null stream
        /// leaves all fields at their defaults.
        /// </summary>
        public void LoadData(DataInputStream dis) {
			if (dis != null) {
                m_t_id = dis.ReadInt();//星球类型和ID
                name = dis.ReadUTF();//星球名称
                m_describe = dis.ReadInt();//星球描述
                icon = dis.ReadUTF();//星球图标路径
                m_xLength = dis.ReadInt();//X轴长度
                m_yLength = dis.ReadInt();//Y轴长度
                quantity = dis.ReadUTF();//每个资源类型的最大数量
                coordinate = dis.ReadUTF();//临近星球类型和坐标
                m_type = dis.ReadInt();//星球类型
                m_maxCityCount = dis.ReadInt();//理论最大资源数量
            }
        }
    }
}
