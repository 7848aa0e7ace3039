/*
 * Populates a list and a t_id-indexed dictionary with t_event_refreshBean records decoded one
 * after another from t_event_refreshBean.bytes. The getters return these collections directly, so
 * every caller shares the contents produced by the latest loadDataFromBin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_event_refreshContainer {
    List<t_event_refreshBean> list = new List<t_event_refreshBean>();
    Dictionary<int, t_event_refreshBean> map = new Dictionary<int, t_event_refreshBean>();
public List<t_event_refreshBean> getList() {
        return this.list;
    }

public Dictionary<int, t_event_refreshBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_event_refreshBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // The loop ends only when the reader reports no data left. A record cut short
                // partway through makes LoadData throw into the catch below instead.
                while (0 != inputFile.Available()) {
                    t_event_refreshBean dataBean = new t_event_refreshBean();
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
            // A missing asset only logs an error that names the file. The list and map stay empty
            // because they were cleared above.
            Logger.err("找不到配置数据：" + typeof(t_event_refreshBean).Name + ".bytes");
        }

    }

}
}
