/*
 * Builds the t_languageBean table from its binary asset. Records are read one after another, kept
 * in file order in a list and indexed by t_id in a dictionary. getList and getMap return these
 * live collections once loadDataFromBin has filled them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_languageContainer {
    List<t_languageBean> list = new List<t_languageBean>();
    Dictionary<int, t_languageBean> map = new Dictionary<int, t_languageBean>();
public List<t_languageBean> getList() {
        return this.list;
    }

public Dictionary<int, t_languageBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_languageBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_languageBean dataBean = new t_languageBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // A read or duplicate-key failure is only logged. The load ends early with the
                // rows read so far, and no error reaches the caller.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_languageBean).Name + ".bytes");
        }

    }

}
}
