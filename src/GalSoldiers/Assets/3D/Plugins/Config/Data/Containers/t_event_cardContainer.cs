/*
 * Loads the t_event_cardBean table from its binary asset into a list in read order and a
 * dictionary keyed by t_id, both holding the same objects. loadDataFromBin has to be called before
 * getList or getMap return any data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_event_cardContainer {
    List<t_event_cardBean> list = new List<t_event_cardBean>();
    Dictionary<int, t_event_cardBean> map = new Dictionary<int, t_event_cardBean>();
public List<t_event_cardBean> getList() {
        return this.list;
    }

public Dictionary<int, t_event_cardBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // typeof(t_event_cardBean).Name is "t_event_cardBean", so the request is for
        // "t_event_cardBean.bytes". A null result means the asset was not found.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_event_cardBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_event_cardBean dataBean = new t_event_cardBean();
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
            Logger.err("找不到配置数据：" + typeof(t_event_cardBean).Name + ".bytes");
        }

    }

}
}
