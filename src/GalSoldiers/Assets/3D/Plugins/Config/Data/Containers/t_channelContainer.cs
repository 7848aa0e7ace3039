/*
 * Loads t_channelBean records from t_channelBean.bytes into two views of the same objects: a list
 * in read order and a dictionary keyed by t_id. loadDataFromBin clears and refills both, and the
 * getters return them directly, so the data callers see changes on the next load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_channelContainer {
    List<t_channelBean> list = new List<t_channelBean>();
    Dictionary<int, t_channelBean> map = new Dictionary<int, t_channelBean>();
public List<t_channelBean> getList() {
        return this.list;
    }

public Dictionary<int, t_channelBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_channelBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Records are read back to back until the reader reports nothing left. Each
                // LoadData call has to consume exactly one record so that the next one starts in
                // the right place.
                while (0 != inputFile.Available()) {
                    t_channelBean dataBean = new t_channelBean();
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
            Logger.err("找不到配置数据：" + typeof(t_channelBean).Name + ".bytes");
        }

    }

}
}
