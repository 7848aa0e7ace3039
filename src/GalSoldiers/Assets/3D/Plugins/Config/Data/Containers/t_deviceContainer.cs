/*
 * Reads t_deviceBean records one after another from t_deviceBean.bytes. Each record goes into a
 * list that keeps their order and into a dictionary keyed by t_id. After loadDataFromBin, getList
 * and getMap return these live collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_deviceContainer {
    List<t_deviceBean> list = new List<t_deviceBean>();
    Dictionary<int, t_deviceBean> map = new Dictionary<int, t_deviceBean>();
public List<t_deviceBean> getList() {
        return this.list;
    }

public Dictionary<int, t_deviceBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_deviceBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_deviceBean dataBean = new t_deviceBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Runs after the loop finishes or after the catch has logged an error. It closes the
            // reader and then disposes the underlying stream.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_deviceBean).Name + ".bytes");
        }

    }

}
}
