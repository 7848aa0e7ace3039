/*
 * Loads every t_herolistBean record stored in t_herolistBean.bytes into a list in read order and a
 * dictionary keyed by t_id. getList and getMap return those same collections, which stay empty
 * until loadDataFromBin has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_herolistContainer {
    List<t_herolistBean> list = new List<t_herolistBean>();
    Dictionary<int, t_herolistBean> map = new Dictionary<int, t_herolistBean>();
public List<t_herolistBean> getList() {
        return this.list;
    }

public Dictionary<int, t_herolistBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        // Clearing both views first means a reload starts from nothing. Without it, map.Add would
        // throw on the first t_id loaded earlier.
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_herolistBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_herolistBean dataBean = new t_herolistBean();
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
            Logger.err("找不到配置数据：" + typeof(t_herolistBean).Name + ".bytes");
        }

    }

}
}
