/*
 * Reads t_share_typeBean records sequentially from the stream ConfLoader finds for
 * t_share_typeBean.bytes. They are stored in an ordered list and indexed by t_id, and getList and
 * getMap return those collections themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_share_typeContainer {
    List<t_share_typeBean> list = new List<t_share_typeBean>();
    Dictionary<int, t_share_typeBean> map = new Dictionary<int, t_share_typeBean>();
public List<t_share_typeBean> getList() {
        return this.list;
    }

public Dictionary<int, t_share_typeBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_share_typeBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Reading ends when Available returns 0 or when an exception reaches the catch.
                while (0 != inputFile.Available()) {
                    t_share_typeBean dataBean = new t_share_typeBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            // A missing stream is logged but not thrown, so after the Clear calls both collections
            // stay empty.
            Logger.err("找不到配置数据：" + typeof(t_share_typeBean).Name + ".bytes");
        }

    }

}
}
