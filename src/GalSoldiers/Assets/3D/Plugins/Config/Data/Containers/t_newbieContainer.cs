/*
 * Reads t_newbieBean records one after another from t_newbieBean.bytes until the stream reports no
 * bytes left, and exposes them as an ordered list and a t_id-keyed map. Both stay empty until
 * loadDataFromBin runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_newbieContainer {
    List<t_newbieBean> list = new List<t_newbieBean>();
    Dictionary<int, t_newbieBean> map = new Dictionary<int, t_newbieBean>();
/// <summary>
/// Returns the container's own list rather than a copy, so caller edits change it. A later reload
/// clears and refills the same instance a caller may still hold.
/// </summary>
public List<t_newbieBean> getList() {
        return this.list;
    }

public Dictionary<int, t_newbieBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_newbieBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_newbieBean dataBean = new t_newbieBean();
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
            Logger.err("找不到配置数据：" + typeof(t_newbieBean).Name + ".bytes");
        }

    }

}
}
