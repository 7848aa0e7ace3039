/*
 * Fills a list and a t_id-keyed dictionary with t_recruitBean records read from the ConfLoader
 * stream named t_recruitBean.bytes. The collections are empty until loadDataFromBin succeeds and
 * are rebuilt on each later call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_recruitContainer {
    List<t_recruitBean> list = new List<t_recruitBean>();
    Dictionary<int, t_recruitBean> map = new Dictionary<int, t_recruitBean>();
public List<t_recruitBean> getList() {
        return this.list;
    }

public Dictionary<int, t_recruitBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_recruitBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_recruitBean dataBean = new t_recruitBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // Any exception, whether from LoadData or from a duplicate key, is logged here and
                // not rethrown. loadDataFromBin then returns normally with whatever records were
                // read before the failure.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_recruitBean).Name + ".bytes");
        }

    }

}
}
