/*
 * Reads the t_timegiftBean table from its .bytes resource into a list that keeps file order and a
 * dictionary keyed by t_id. The table is read through getList and getMap once loadDataFromBin has
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_timegiftContainer {
    List<t_timegiftBean> list = new List<t_timegiftBean>();
    Dictionary<int, t_timegiftBean> map = new Dictionary<int, t_timegiftBean>();
public List<t_timegiftBean> getList() {
        return this.list;
    }

public Dictionary<int, t_timegiftBean> getMap() {
        return this.map;
    }

    /// <summary>
    /// Every call starts from empty collections, so the result reflects only the current file.
    /// </summary>
    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_timegiftBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Each pass builds one bean, lets it read its own fields from the shared reader,
                // and stores it only if that read succeeds.
                while (0 != inputFile.Available()) {
                    t_timegiftBean dataBean = new t_timegiftBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // The error is logged, not thrown, so callers get a partly filled table and no
                // exception.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_timegiftBean).Name + ".bytes");
        }

    }

}
}
