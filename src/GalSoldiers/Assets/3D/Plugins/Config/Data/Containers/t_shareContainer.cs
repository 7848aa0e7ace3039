/*
 * Loads t_shareBean records from a binary stream into a list and a map from t_id to bean. Both are
 * cleared first, so each call to loadDataFromBin fully replaces earlier data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_shareContainer {
    List<t_shareBean> list = new List<t_shareBean>();
    Dictionary<int, t_shareBean> map = new Dictionary<int, t_shareBean>();
public List<t_shareBean> getList() {
        return this.list;
    }

public Dictionary<int, t_shareBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_shareBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_shareBean dataBean = new t_shareBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A duplicate t_id makes this Add throw after the bean was already added to
                    // the list. The catch logs it and the rest of the stream is not read, so the
                    // list holds one more entry than the map.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_shareBean).Name + ".bytes");
        }

    }

}
}
