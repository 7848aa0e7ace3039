/*
 * Loads t_sensitive_wordBean records from a binary config stream supplied by the ConfLoader
 * singleton. They are kept in a list in file order and a t_id-keyed dictionary, and data is
 * available through the getters only after loadDataFromBin has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_sensitive_wordContainer {
    List<t_sensitive_wordBean> list = new List<t_sensitive_wordBean>();
    Dictionary<int, t_sensitive_wordBean> map = new Dictionary<int, t_sensitive_wordBean>();
public List<t_sensitive_wordBean> getList() {
        return this.list;
    }

public Dictionary<int, t_sensitive_wordBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_sensitive_wordBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // The loop relies on Available reaching 0 at the end of the last record. An
                // exception from LoadData or Dictionary.Add ends it instead, through the logging
                // catch.
                while (0 != inputFile.Available()) {
                    t_sensitive_wordBean dataBean = new t_sensitive_wordBean();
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
            Logger.err("找不到配置数据：" + typeof(t_sensitive_wordBean).Name + ".bytes");
        }

    }

}
}
