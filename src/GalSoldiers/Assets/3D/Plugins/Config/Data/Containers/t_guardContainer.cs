/*
 * Decodes t_guardBean records one at a time from t_guardBean.bytes and keeps them in two shared
 * collections: a list in read order and a dictionary keyed by t_id. Call loadDataFromBin first,
 * because until then getList and getMap return empty collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_guardContainer {
    List<t_guardBean> list = new List<t_guardBean>();
    Dictionary<int, t_guardBean> map = new Dictionary<int, t_guardBean>();
public List<t_guardBean> getList() {
        return this.list;
    }

public Dictionary<int, t_guardBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_guardBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_guardBean dataBean = new t_guardBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Add rejects a t_id already present. The catch then ends the load, keeping
                    // every row read so far and leaving the rest of the file unread.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_guardBean).Name + ".bytes");
        }

    }

}
}
